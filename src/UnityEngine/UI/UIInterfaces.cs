/*
 * Declares the UI contracts for canvas rebuilds, layout sizing and control, masking, and material
 * and vertex modification, plus an update-phase enum and an ad-type enum.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// The phases run in order from Prelayout = 0 to LatePreRender = 4, and MaxUpdateValue = 5
    /// equals the count of real phases.
    /// </summary>
    public enum CanvasUpdate
    {
        Prelayout,
        Layout,
        PostLayout,
        PreRender,
        LatePreRender,
        MaxUpdateValue,
    }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);

        Transform transform { get; }

        bool IsDestroyed();
    }

    internal interface IGraphicEnabledDisabled
    {
        void OnSiblingGraphicEnabledDisabled();
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();

        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    public interface IMask
    {
        bool MaskEnabled();
    }

    public interface IMaskable
    {
        void ParentMaskStateChanged();
    }

    public interface IMaterialModifier
    {
        Material GetModifiedMaterial(Material baseMaterial);
    }

    public interface IVertexModifier
    {
        /// <summary>
        /// Returns nothing, so a modifier changes the vertices by editing the list it is given.
        /// </summary>
        void ModifyVertices(List<UIVertex> verts);
    }

    /// <summary>
    /// The order here gives BANNER 0, VIDEO 1, NATIVE 2, INTERSTITIAL 3, which differs from
    /// eMyAdsTypes in u2jgame.cs, so a value cast from one enum to the other names a different ad.
    /// </summary>
    public enum MyAdsTypes
    {
        BANNER,
        VIDEO,
        NATIVE,
        INTERSTITIAL,
    }
}

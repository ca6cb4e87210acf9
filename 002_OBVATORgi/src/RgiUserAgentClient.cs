using System;

namespace OBVATO.Rgi
{
    /// <summary>
    /// Defines the orientation of a component.
    /// </summary>
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
    /// <summary>
    /// Defines the <see cref="IRgiComponent"/> event handler for when user changes the value of the component.
    /// </summary>
    /// <param name="sender">The sender component</param>
    /// <param name="value">The new value that the component represents</param>
    public delegate void RgiValueUpdated(IRgiComponent sender, object value);
    /// <summary>
    /// Defines the interface for all components that make up the <see cref="RgiForm"/> Dialog.
    /// </summary>
    public interface IRgiComponent
    {
        /// <summary>
        /// Gets the event handler when the value represented by component has changed.
        /// </summary>
        event RgiValueUpdated ValueChanged;
        /// <summary>
        /// Gets or sets the value represented by the component/
        /// </summary>
        object Value { get; set; }
        /// <summary>
        /// Gets the component model's unique identifier.
        /// </summary>
        Guid UID { get; }
        /// <summary>
        /// Gets the component's title.
        /// </summary>
        string Title { get; }
    }

    /// <summary>
    /// Defines the RGI browsing type in case of a path browser component.
    /// </summary>
    public enum BrowseType
    {
        Folder,
        File
    }
}

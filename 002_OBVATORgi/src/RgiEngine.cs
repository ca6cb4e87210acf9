using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace OBVATO.Rgi
{
    /// <summary>
    /// Defines the RGI engine that processes code requests for the user intervace
    /// </summary>
    public static class RgiEngine
    {
        /// <summary>
        /// Specifies whether glass is forced off (even if available). Mainly a fix for compatibility issues with Windows XP.
        /// </summary>
        public static bool ForceGlassOff = false;

        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts integer input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The integer value that is input.</param>
        /// <param name="Default">The default value. If none are specified, <i>Value</i> will be used instead.</param>
        /// <param name="Min">The minimum value allowed.</param>
        /// <param name="Max">The maximum value allowed.</param>
        /// <param name="hideBar">If <i>True</i>, will not allow the user to select value from a track bar. Generally useful if <i>Min</i> and <i>Max</i> are set to the outer limits of acceptance.</param>
        /// <returns>Integer input component.</returns>
        public static IRgiComponent AddInteger(string Title, int Value, int Default = int.MinValue, int Min = int.MinValue, int Max = int.MaxValue, bool hideBar = false)
        {
            // int.MinValue is the "no default given" marker, so a real default of int.MinValue
            // cannot be expressed.
            bool HasDefault = Default != int.MinValue;
            // Without an explicit bound the range is centred on Value; for example Value 50 gives
            // Min -50 and Max 150.
            if (Min == int.MinValue)
                Min = Value - 100;
            if (Max == int.MaxValue)
                Max = Value + 100;
            // Value - 100 and Value + 100 are unchecked and wrap around when Value lies within 100
            // of int.MinValue or int.MaxValue.
            return new Controls.IntegerControl(Title, Value, HasDefault, Default, Min, Max, hideBar);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts decimal input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The decimal value that is input.</param>
        /// <param name="Default">The default value. If none are specified, <i>Value</i> will be used instead.</param>
        /// <param name="Min">The minimum value allowed.</param>
        /// <param name="Max">The maximum value allowed.</param>
        /// <returns>Decimal input component.</returns>
        public static IRgiComponent AddDecimal(string Title, decimal Value, decimal Default = decimal.MinValue, decimal Min = decimal.MinValue, decimal Max = decimal.MaxValue)
        {
            // decimal.MinValue marks "no default", and unlike AddInteger the bounds are passed
            // through without being narrowed.
            return new Controls.DecimalControl(Title, Value, Default != decimal.MinValue, Default, Min, Max);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts string input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The string value that is input.</param>
        /// <param name="Default">The default value which the control falls back to if requested by the user. If none are specified, <i>Value</i> will be used instead.</param>
        /// <returns>String input component.</returns>
        public static IRgiComponent AddString(string Title, string Value, string Default = null)
        {
            return new Controls.StringControl(Title, Value, Default);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts boolean input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The boolean value that is input.</param>
        /// <param name="Default">The default value.</param>
        /// <returns>Boolean input component.</returns>
        public static IRgiComponent AddBool(string Title, bool Value, bool Default)
        {
            // The last argument says a default exists; this overload always supplies one.
            return new Controls.BoolControl(Title, Value, Default, true);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts boolean input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The boolean value that is input.</param>
        /// <returns>Boolean input component.</returns>
        public static IRgiComponent AddBool(string Title, bool Value)
        {
            // No default exists here, so the false passed in its place is only a filler value.
            return new Controls.BoolControl(Title, Value, false, false);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that presents a combo box and accepts input based on the user's selection among the available choices.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="ListItems">List of available items.</param>
        /// <param name="selectedIndex">The index that is initially selected.</param>
        /// <param name="defaultIndex">The fallback index when default selection is requested. If none are specified, <i>selectedIndex</i> will be used instead.</param>
        /// <returns>Combo box input component.</returns>
        public static IRgiComponent AddComboBox(string Title, object[] ListItems, int selectedIndex = 0, int defaultIndex = int.MaxValue)
        {
            // int.MaxValue marks "no default index", so any other value, even one outside the
            // list, counts as a default.
            bool HasDefault = defaultIndex != int.MaxValue;
            return new Controls.ComboBoxControl(Title, ListItems, selectedIndex, defaultIndex, HasDefault);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts multiline string input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The multiline string value that is input.</param>
        /// <param name="Default">The default value. If none are specified, <i>Value</i> will be used instead.</param>
        /// <returns>Multiline string input component.</returns>
        public static IRgiComponent AddMultilineString(string Title, string[] Value, string[] Default = null)
        {
            return new Controls.MultilineStringControl(Title, Value, Default);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts color selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The color input.</param>
        /// <returns>Color input component.</returns>
        public static IRgiComponent AddColor(string Title, Color Value)
        {
            // Color.Transparent stands in for the missing default and is flagged as absent by the
            // final false.
            return new Controls.ColorControl(Title, Value, Color.Transparent, false);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts color selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The color input.</param>
        /// <param name="Default">The default value.</param>
        /// <returns>Color input component.</returns>
        public static IRgiComponent AddCompactColor(string Title, Color Value, Color Default)
        {
            return new Controls.CompactColorControl(Title, Value, Default, true);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts color selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The color input.</param>
        /// <returns>Color input component.</returns>
        public static IRgiComponent AddCompactColor(string Title, Color Value)
        {
            // Same as AddColor without a default: Transparent is a filler and the final false
            // marks it unused.
            return new Controls.CompactColorControl(Title, Value, Color.Transparent, false);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts color selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The color input.</param>
        /// <param name="Default">The default value.</param>
        /// <returns>Color input component.</returns>
        public static IRgiComponent AddColor(string Title, Color Value, Color Default)
        {
            return new Controls.ColorControl(Title, Value, Default, true);
        }


        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts file selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The file selection input.</param>
        /// <param name="Filter">Filter that applies while browsing for files.</param>
        /// <returns>File selection input component.</returns>
        public static IRgiComponent AddFileBrowser(string Title, string Value = "", string Filter = "Any File (*.*)|*.*")
        {
            // The filter uses the standard Windows file-dialog "description|pattern" pairs.
            return new Controls.PathControl(Title, Value, BrowseType.File, Filter);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts folder selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The folder selection input.</param>
        /// <returns>Folder selection input component.</returns>
        public static IRgiComponent AddDirectoryBrowser(string Title, string Value = "")
        {
            // Folder browsing takes no filter, so an empty string is passed.
            return new Controls.PathControl(Title, Value, BrowseType.Folder, string.Empty);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that accepts image selection.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <param name="Value">The image selection.</param>
        /// <returns>Image selection input component.</returns>
        public static IRgiComponent AddImage(string Title, string Value = "")
        {
            return new Controls.ImageControl(Title, Value);
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that acts as a menu bar for the user agent and does not accept nor send any input.
        /// </summary>
        /// <param name="Form">The <see cref="RgiForm"/> form itsel (pass <i>this</i>).</param>
        /// <param name="MenuDefinition">
        /// Definition of the menu. An example definition:
        ///     File;New Project;Open;Exit\Fun;Nothing here\Info;Version 1.0;Product: COPA
        /// Convert to:
        /// - File
        ///   -New Project
        ///   -Open
        ///   -Exit
        /// - Fun
        ///   -Nothing here
        /// - Info
        ///   -Version 1.0
        ///   -Product: COPA
        /// </param>
        /// <returns>The generated menu bar component.</returns>
        public static IRgiComponent AddMenu(RgiForm Form, string MenuDefinition)
        {
            // The menu must be added to the form here, because the returned component is not
            // placed into the content panel the way others are.
            var m = new RgiMenuStrip(MenuDefinition);
            Form.AddMenu(m);
            return m;
        }
        /// <summary>
        /// Generates an <see cref="IRgiComponent"/> that is a dash-like separator between two component where a title could also be added if required. This component does not accept any input.
        /// </summary>
        /// <param name="Title">The title that describes the component.</param>
        /// <returns>The generated separator component</returns>
        public static IRgiComponent AddSeparator(string Title = "")
        {
            return new Controls.SeparatorLabelControl(Title);
        }
        /// <summary>
        /// Generated an <see cref="IRgiComponent"/> that is a container for other components which together form the group. It also includes a visual border and a title for the group.
        /// </summary>
        /// <param name="Components">The components that belong to the group.</param>
        /// <param name="Title">The name of the group.</param>
        /// <returns>The generated group component.</returns>
        public static IRgiComponent AddGroup(List<IRgiComponent> Components, string Title = "")
        {
            var r = new Controls.GroupControl(Title);
            // Controls are added in reverse, so the later-added first component is docked at the
            // top; TabIndex still follows list order.
            for (int i = Components.Count - 1; i >= 0; i--)
            {
                // Each component must be a Control; a component that is not a Control makes the
                // cast yield null and the call below throw.
                r.AddControl(Components[i] as Control);
                (Components[i] as Control).TabIndex = i;
            }
            return r;
        }

        /// <summary>
        /// Generates a container for <see cref="Controls.TabContainer.TabPage"/>s.
        /// </summary>
        /// <returns>The generated <see cref="Controls.TabContainer"/>.</returns>
        public static Controls.TabContainer AddTabContainer() { return new Controls.TabContainer(); }
        /// <summary>
        /// Adds a <see cref="Controls.TabContainer.TabPage"/> containing the components to a given <see cref="Controls.TabContainer"/>.
        /// </summary>
        /// <param name="TabContainer">The <see cref="Controls.TabContainer"/> to which the Tab page is to be added.</param>
        /// <param name="Components">The components that belong to the tab page.</param>
        /// <param name="Title">The name of the tab page.</param>
        public static void AddTab(Controls.TabContainer TabContainer, List<IRgiComponent> Components, string Title)
        {
            // The container builds the page from the component list itself.
            TabContainer.AddTabPage(Components, Title);
        }


        /// <summary>
        /// Generates the <see cref="RgiForm"/> form from a list of components.
        /// </summary>
        /// <param name="components">Components from which the form is to be generated.</param>
        /// <param name="Title">The title of the form.</param>
        /// <param name="ico">The icon for the form. If none is supplied, the default icon will be used.</param>
        /// <returns>The generated form.</returns>
        public static RgiForm GenerateForm(List<IRgiComponent> components, string Title, Icon ico = null)
        {
            // The form reads the static ForceGlassOff at creation, so later changes affect only
            // forms built afterwards.
            RgiForm form = new RgiForm(Title, ico, ForceGlassOff);
            // Reverse order is needed because each item is docked to the top: the last added sits
            // highest, so components[0] ends up first on screen.
            for (int i = components.Count - 1; i >= 0; i--)
            {
                (components[i] as Control).TabIndex = i;
                // Every AddItem fires contentPanel_ControlAdded, which grows the form height once
                // per component.
                form.AddItem(components[i]);
            }
            return form;
        }

        /// <summary>
        /// Automatically generates a dialog for given type of object and prompts the user to fill all appropriate details for the object.
        /// The dialog contains appropriate components regarding every property and field in the type based on the type's datatype.
        /// A new object of the type filled with values given by the user is then returned to the function. In case of any invalid input, <i>null</i> is returned instead.
        /// </summary>
        /// <param name="type">The type of the object.</param>
        /// <param name="unassignedFields">Fields inside the object that cannot be supported by RGI because the datatype for the field is unkown.</param>
        /// <param name="unassignedProperties">Properties inside the object that cannot be supported by RGI because the datatype for the property is unkown.</param>
        /// <param name="useDefaultIcon">Specifies whether the default icon should be used.</param>
        /// <param name="Icon">The icon to use for the RGI dialog.</param>
        /// <param name="parentForm">The parent form. If this is supplied, it is preferred that form is used to show modal dialog.</param>
        /// <param name="AlwaysOnTop">Specifies whether RGI dialog should always stay on top of all other windows and dialogs.</param>
        /// <returns>A new object filled with values given by the user and compatible with all attributes and conditions.</returns>
        public static object CreateObjectViaRGI(Type type, out List<FieldInfo> unassignedFields, out List<PropertyInfo> unassignedProperties, bool useDefaultIcon = true, Icon Icon = null, Form parentForm = null, bool AlwaysOnTop = false)
        {
            // ret stays null unless the user presses OK, so cancel and closing both return null.
            object ret = null;
            unassignedFields = new List<FieldInfo>();
            unassignedProperties = new List<PropertyInfo>();
            // Only public members are reflected; the properties are handled first and the fields
            // after them.
            PropertyInfo[] props = type.GetProperties();
            FieldInfo[] fields = type.GetFields();
            List<IRgiComponent> Comps = new List<IRgiComponent>();
            // Maps member name to the component UID so answers can be matched back after the
            // dialog closes; a property and a field with the same name would make Add throw.
            Dictionary<string, Guid> UIDS = new Dictionary<string, Guid>();
            foreach (PropertyInfo Property in props)
            {
                string Title = Property.Name;
                // With several matching attributes the last one wins, and a member without one
                // keeps its own name.
                foreach (var attr in Property.GetCustomAttributes(typeof(RgiDisplayName), false))
                {
                    Title = (attr as RgiDisplayName).Title;
                }
                object Default = null;
                foreach (var attr in Property.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), false))
                {
                    Default = (attr as System.ComponentModel.DefaultValueAttribute).Value;
                }
                // A null result means the member's type has no matching control, so it is reported
                // through the out list instead.
                // A property without a setter cannot take the answer, so it gets no component.
                var ctrl = Property.CanWrite ? GenRgiComponent(Property.PropertyType, Title, Default) : null;
                if (ctrl != null) UIDS.Add(Property.Name, ctrl.UID);
                if (ctrl != null) Comps.Add(ctrl);
                else unassignedProperties.Add(Property);
            }
            foreach (FieldInfo Field in fields)
            {
                string Title = Field.Name;
                foreach (var attr in Field.GetCustomAttributes(typeof(RgiDisplayName), false))
                {
                    Title = (attr as RgiDisplayName).Title;
                }
                object Default = null;
                foreach (var attr in Field.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), false))
                {
                    Default = (attr as System.ComponentModel.DefaultValueAttribute).Value;
                }
                var ctrl = Field.IsLiteral ? null : GenRgiComponent(Field.FieldType, Title, Default);
                if (ctrl != null) UIDS.Add(Field.Name, ctrl.UID);
                if (ctrl != null) Comps.Add(ctrl);
                else unassignedFields.Add(Field);
            }
            // When useDefaultIcon is true, it overrides any Icon passed by the caller.
            if (useDefaultIcon)
                Icon = Properties.Resources.document__new;
            string title = type.Name;
            foreach (var attr in type.GetCustomAttributes(typeof(RgiDisplayName), false))
            {
                title = (attr as RgiDisplayName).Title;
            }
            RgiForm form = RgiEngine.GenerateForm(Comps, "Create New: " + title, Icon);
            form.TopMost = AlwaysOnTop;
            try
            {
                DialogResult Result;
                if (parentForm != null)
                    Result = form.ShowDialog(parentForm);
                else Result = form.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    // The type needs a public parameterless constructor, otherwise CreateInstance
                    // throws after the user has already answered.
                    ret = Activator.CreateInstance(type);
                    foreach (PropertyInfo Property in props)
                    {
                        if (!UIDS.ContainsKey(Property.Name)) continue;
                        var res = form.GetValue(UIDS[Property.Name]);
                        if (res != null)
                        {
                            // Image controls hold a file path, so bitmaps are loaded here; a missing
                            // or unreadable file leaves the member unset.
                            if (Property.PropertyType == typeof(Bitmap))
                                try
                                {
                                    Property.SetValue(ret, Image.FromFile((string)res), null);
                                }
                                catch { }
                            else
                                Property.SetValue(ret, res, null);
                        }
                    }
                    foreach (FieldInfo Field in fields)
                    {
                        if (!UIDS.ContainsKey(Field.Name)) continue;
                        var res = form.GetValue(UIDS[Field.Name]);
                        if (res != null)
                        {
                            if (Field.FieldType == typeof(Bitmap))
                                try
                                {
                                    Field.SetValue(ret, Image.FromFile((string)res));
                                }
                                catch { }
                            else Field.SetValue(ret, res);
                        }
                    }
                }
            }
            finally
            {
                // The form is disposed on every path once its values have been read, and when
                // reading them throws.
                form.Dispose();
            }
            return ret;
        }
        /// <summary>
        /// Overload of <see cref="RgiEngine.CreateObjectViaRGI(Type, out List{FieldInfo}, out List{PropertyInfo}, bool, Icon, Form, bool)"/>. 
        /// Automatically generates a dialog for given type of object and prompts the user to fill all appropriate details for the object.
        /// The dialog contains appropriate components regarding every property and field in the type based on the type's datatype.
        /// A new object of the type filled with values given by the user is then returned to the function. In case of any invalid input, <i>null</i> is returned instead.
        /// </summary>
        /// <param name="type">The type of the object.</param>
        /// <param name="useDefaultIcon">Specifies whether the default icon should be used.</param>
        /// <param name="Icon">The icon to use for the RGI dialog.</param>
        /// <param name="parentForm">The parent form. If this is supplied, it is preferred that form is used to show modal dialog.</param>
        /// <param name="AlwaysOnTop">Specifies whether RGI dialog should always stay on top of all other windows and dialogs.</param>
        /// <returns>A new object filled with values given by the user and compatible with all attributes and conditions.</returns>
        public static object CreateObjectViaRGI(Type type, bool useDefaultIcon = true, Icon Icon = null, Form parentForm = null, bool AlwaysOnTop = false)
        {
            // The unsupported-member lists are collected but dropped by this overload.
            List<FieldInfo> unassignedFields;
            List<PropertyInfo> unassignedProperties;
            return CreateObjectViaRGI(type, out unassignedFields, out unassignedProperties, useDefaultIcon,Icon,parentForm, AlwaysOnTop);
        }

        /// <summary>
        /// Maps a member type to a component, using defaultVal as both the start value and the
        /// reset default; returns null for any type it does not handle.
        /// </summary>
        private static IRgiComponent GenRgiComponent(Type type, string title, object defaultVal)
        {
            if (type.IsEnum)
            {
                Array values = type.GetEnumValues();
                object[] Values = new object[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    Values[i] = values.GetValue(i);
                }
                // The default is looked up among the values, so it selects its own entry whatever
                // the enum's numbers; one that is no single value selects nothing.
                int defaultIndex = defaultVal != null ? Array.IndexOf(values, Enum.ToObject(type, defaultVal)) : int.MaxValue;
                return AddComboBox(title, Values, defaultVal != null ? defaultIndex : 0, defaultIndex);
            }
            else if (type == typeof(Bitmap)) return new Controls.ImageControl(title, defaultVal != null ? (string)defaultVal : string.Empty);
            else if (type == typeof(string)) return new Controls.StringControl(title, defaultVal != null ? (string)defaultVal : string.Empty, defaultVal != null ? (string)defaultVal : null);
            else if (type == typeof(int)) return new Controls.IntegerControl(title, defaultVal != null ? (int)defaultVal : 0, defaultVal != null, defaultVal != null ? (int)defaultVal : 0, int.MinValue, int.MaxValue, true);
            else if (type == typeof(decimal)) return new Controls.DecimalControl(title, defaultVal != null ? (decimal)defaultVal : 0, defaultVal != null, defaultVal != null ? (decimal)defaultVal : 0, decimal.MinValue, decimal.MaxValue);
            else if (type == typeof(bool)) return new Controls.BoolControl(title, defaultVal != null ? (bool)defaultVal : false, defaultVal != null ? (bool)defaultVal : false, defaultVal != null);
            else if (type == typeof(Color)) return new Controls.ColorControl(title, defaultVal != null ? (Color)defaultVal : Color.Black, defaultVal != null ? (Color)defaultVal : Color.Black, defaultVal != null);
            else if (type == typeof(string[])) return new Controls.MultilineStringControl(title, (defaultVal == null) ? new string[1] { "" } : (string[])defaultVal, defaultVal != null ? (string[])defaultVal : null);
            else return null;
        }        
    }

    /// <summary>
    /// Supplies the label shown in place of a type or member name in generated dialogs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field)]
    public class RgiDisplayName : Attribute
    {
        public string Title;
        public RgiDisplayName(string name) { Title = name; }
    }
}

// Stand-in for the outside WinForms property grid that PDV4's PDV_PropertyGrid hosts (namespace PDV4_PropertyGridEx),
// compiled into PDV4. A PropertyGrid showing a list of custom rows (Item): name, value, category, description,
// drop-down choices, password masking, a file-name or custom "..." editor and expandable values. Rows that are not
// Visible are not shown. AutoSizeProperties is kept but the label column keeps the grid's own width.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PDV4_PropertyGridEx
{
    public class PropertyGridEx : PropertyGrid
    {
        private bool showCustomProperties;
        private Label spareLabel1 = new Label(), spareLabel2 = new Label();

        public PropertyGridEx()
        {
            Item = new CustomPropertyCollection();
        }

        public CustomPropertyCollection Item { get; private set; }

        public bool AutoSizeProperties { get; set; }

        /// <summary>
        /// When true the grid shows the rows of Item.
        /// </summary>
        public bool ShowCustomProperties
        {
            get { return showCustomProperties; }
            set
            {
                showCustomProperties = value;
                if (value) SelectedObject = Item;
            }
        }

        /// <summary>
        /// The grid's own tool bar.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { List<ToolStrip> l = Find<ToolStrip>(this, new List<ToolStrip>()); return l.Count > 0 ? l[0] : new ToolStrip(); }
        }

        /// <summary>
        /// Title and text labels of the help pane below the grid.
        /// </summary>
        public Label DocCommentTitle
        {
            get { List<Label> l = Find<Label>(this, new List<Label>()); return l.Count > 0 ? l[0] : spareLabel1; }
        }

        public Label DocCommentDescription
        {
            get { List<Label> l = Find<Label>(this, new List<Label>()); return l.Count > 1 ? l[1] : spareLabel2; }
        }

        private static List<T> Find<T>(Control parent, List<T> found) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) found.Add((T)c);
                Find<T>(c, found);
            }
            return found;
        }
    }

    /// <summary>
    /// The rows; as the grid's selected object it describes itself as one property per visible row.
    /// </summary>
    public class CustomPropertyCollection : List<CustomProperty>, ICustomTypeDescriptor
    {
        public int Add(string name, object value, bool isReadOnly, string category, string description, bool visible)
        {
            Add(new CustomProperty { Name = name, Value = value, DefaultValue = value, IsReadOnly = isReadOnly, Category = category, Description = description, Visible = visible });
            return Count - 1;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (CustomProperty p in this)
                if (p.Visible) list.Add(new CustomPropertyDescriptor(p));
            return new PropertyDescriptorCollection(list.ToArray());
        }

        public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
        public AttributeCollection GetAttributes() { return AttributeCollection.Empty; }
        public string GetClassName() { return null; }
        public string GetComponentName() { return null; }
        public TypeConverter GetConverter() { return new TypeConverter(); }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }

    public class CustomProperty
    {
        public CustomProperty()
        {
            Visible = true;
            FileNameFilter = "";
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public object DefaultValue { get; set; }
        public object Tag { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool IsReadOnly { get; set; }
        public bool Visible { get; set; }
        public CustomChoices Choices { get; set; }
        public UICustomEventEditor.OnClick OnClick { get; set; }
        public bool IsBrowsable { get; set; }
        public BrowsableTypeConverter.LabelStyle BrowsableLabelStyle { get; set; }
        public bool IsPassword { get; set; }
        public bool UseFileNameEditor { get; set; }
        public UIFilenameEditor.FileDialogType FileNameDialogType { get; set; }
        public string FileNameFilter { get; set; }
    }

    class CustomPropertyDescriptor : PropertyDescriptor
    {
        private CustomProperty prop;

        public CustomPropertyDescriptor(CustomProperty prop)
            : base(prop.Name, new Attribute[] { new CategoryAttribute(prop.Category), new DescriptionAttribute(prop.Description), new PasswordPropertyTextAttribute(prop.IsPassword) })
        {
            this.prop = prop;
        }

        public override Type ComponentType { get { return typeof(CustomPropertyCollection); } }
        public override bool IsReadOnly { get { return prop.IsReadOnly; } }
        public override Type PropertyType { get { return prop.Value == null ? typeof(string) : prop.Value.GetType(); } }
        public override object GetValue(object component) { return prop.Value; }
        public override void SetValue(object component, object value) { prop.Value = value; OnValueChanged(component, EventArgs.Empty); }
        public override bool CanResetValue(object component) { return !object.Equals(prop.Value, prop.DefaultValue); }
        public override void ResetValue(object component) { prop.Value = prop.DefaultValue; }
        public override bool ShouldSerializeValue(object component) { return !object.Equals(prop.Value, prop.DefaultValue); }

        public override TypeConverter Converter
        {
            get
            {
                if (prop.Choices != null) return new ChoicesConverter(prop.Choices);
                if (prop.IsBrowsable) return new BrowsableTypeConverter(prop.BrowsableLabelStyle);
                return base.Converter;
            }
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(UITypeEditor))
            {
                if (prop.OnClick != null) return new UICustomEventEditor(prop.OnClick);
                if (prop.UseFileNameEditor) return new UIFilenameEditor(prop.FileNameDialogType, prop.FileNameFilter);
            }
            return base.GetEditor(editorBaseType);
        }
    }

    /// <summary>
    /// Values of a drop-down row, sorted when asked.
    /// </summary>
    public class CustomChoices : ArrayList
    {
        public CustomChoices(Array array, bool isSorted)
        {
            AddRange(array);
            if (isSorted) Sort();
        }
    }

    class ChoicesConverter : TypeConverter
    {
        private CustomChoices choices;

        public ChoicesConverter(CustomChoices choices) { this.choices = choices; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return new StandardValuesCollection(choices); }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string); }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            foreach (object o in choices)
                if (o.ToString() == (string)value) return o;
            return value;
        }
    }

    /// <summary>
    /// Expandable row; the collapsed text is the value, its type name, or "...".
    /// </summary>
    public class BrowsableTypeConverter : ExpandableObjectConverter
    {
        public enum LabelStyle { lsNormal, lsTypeName, lsEllipsis }

        private LabelStyle style;

        public BrowsableTypeConverter(LabelStyle style) { this.style = style; }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                if (style == LabelStyle.lsTypeName) return "(" + value.GetType().Name + ")";
                if (style == LabelStyle.lsEllipsis) return "(...)";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// "..." button that calls the row's handler; the handler's result becomes the value.
    /// </summary>
    public class UICustomEventEditor : UITypeEditor
    {
        public delegate object OnClick(object sender, EventArgs e);

        private OnClick handler;

        public UICustomEventEditor(OnClick handler) { this.handler = handler; }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return handler(context, EventArgs.Empty);
        }
    }

    /// <summary>
    /// "..." button that opens a file dialog on the current value with the row's filter.
    /// </summary>
    public class UIFilenameEditor : UITypeEditor
    {
        public enum FileDialogType { LoadFileDialog, SaveFileDialog }

        private FileDialogType type;
        private string filter;

        public UIFilenameEditor(FileDialogType type, string filter)
        {
            this.type = type;
            this.filter = filter;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.Modal; }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FileDialog dlg = type == FileDialogType.LoadFileDialog ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            dlg.Filter = filter;
            dlg.FileName = value == null ? "" : value.ToString();
            return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : value;
        }
    }
}

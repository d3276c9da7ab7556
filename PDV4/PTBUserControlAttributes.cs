using System;

namespace PDV4
{
    /// <summary>
    /// Describes a control, or the item a method adds, for a designer: class name, type key,
    /// kind, display name, description and whether it is a container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class PTBUserControlAttribute : Attribute
    {
        public PTBUserControlAttribute(string sClassName, string sType, string sKind, string sName, string sDescription, bool bContainer)
        {
            P_ClassName = sClassName;
            P_Type = sType;
            P_Kind = sKind;
            P_Name = sName;
            P_Description = sDescription;
            P_Container = bContainer;
        }

        public string P_ClassName { get; set; }
        public string P_Type { get; set; }
        public string P_Kind { get; set; }
        public string P_Name { get; set; }
        public string P_Description { get; set; }
        public bool P_Container { get; set; }
    }

    /// <summary>
    /// One settable property: its name, where the designer lists it, its default and its editor
    /// ("Text", "ColorPicker").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class PTBUserControlPropertyAttribute : Attribute
    {
        public PTBUserControlPropertyAttribute(string sProperty, string sPath, string sDefault, string sEditor)
        {
            P_Property = sProperty;
            P_Path = sPath;
            P_Default = sDefault;
            P_Editor = sEditor;
        }

        public string P_Property { get; set; }
        public string P_Path { get; set; }
        public string P_Default { get; set; }
        public string P_Editor { get; set; }
    }

    /// <summary>
    /// One value a property takes: the property name, the text shown, then the value(s) it stands
    /// for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class PTBUserControlValueAttribute : Attribute
    {
        public PTBUserControlValueAttribute(string sProperty, string sText, params string[] sValues)
        {
            P_Property = sProperty;
            P_Text = sText;
            P_Values = sValues;
        }

        public string P_Property { get; set; }
        public string P_Text { get; set; }
        public string[] P_Values { get; set; }
    }
}

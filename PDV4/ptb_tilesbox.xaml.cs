/*
 * Implements a WPF box control that holds a three-level tree of groups, subgroups and tile items.
 * Size, alignment and text settings assigned on the box are passed on to every group it currently
 * holds through the property setters. String-based property access is routed by a case-insensitive
 * name switch, and unknown names fall through to the base control. Counting and key lookup treat
 * all subgroups of a group as one flat item sequence. Adding an item creates a subgroup for it,
 * then the whole group is repacked so that visible small tiles share a subgroup in pairs and any
 * other visible tile gets one to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PDV4
{
  [PTBUserControlAttribute("PDV_TilesBox", "TILESBOX", "Box", "TilesBox", "Box for tiles.", false)]
  [PTBUserControlPropertyAttribute("Layout", "Filters/Layout", "HORIZONTAL,STANDARD", "Text")]
  [PTBUserControlValueAttribute("Layout", "HORIZONTAL,STANDARD", "HORIZONTAL,STANDARD")]
  [PTBUserControlValueAttribute("Layout", "HORIZONTAL,TILED", "HORIZONTAL,TILED")]
  [PTBUserControlValueAttribute("Layout", "HORIZONTAL,WRAPED", "HORIZONTAL,WRAPED")]
  [PTBUserControlPropertyAttribute("Margin", "Filters/Margin", "3", "Text")]
  [PTBUserControlPropertyAttribute("ImageSizeBig3", "Filters/ImageSizeBig3(PX)", "48", "Text")]
  [PTBUserControlPropertyAttribute("ImageSizeNormal3", "Filters/ImageSizeNormal3(PX)", "48", "Text")]
  [PTBUserControlPropertyAttribute("ImageSizeSmall3", "Filters/ImageSizeSmall3(PX)", "28", "Text")]
  [PTBUserControlPropertyAttribute("RefSize3", "Filters/RefSize3(PX)", "50", "Text")]
  [PTBUserControlPropertyAttribute("TextHorizontalAlignment3", "Filters/TextHorizontalAlignment3", "Left", "Text")]
  [PTBUserControlValueAttribute("TextHorizontalAlignment3", "Left", "Left")]
  [PTBUserControlValueAttribute("TextHorizontalAlignment3", "Center", "Center")]
  [PTBUserControlValueAttribute("TextHorizontalAlignment3", "Right", "Right")]
  [PTBUserControlValueAttribute("TextHorizontalAlignment3", "Stretch", "Stretch")]
  [PTBUserControlPropertyAttribute("FontFamily3", "Filters/FontFamily3", "TAHOMA", "Text")]
  [PTBUserControlPropertyAttribute("FontSize3", "Filters/FontSize3(PX)", "11", "Text")]
  [PTBUserControlPropertyAttribute("TextColor3", "Filters/TextColor3", "[white]", "ColorPicker")]
  public partial class PDV_TilesBox : PTBUserControl
  {
    public PDV_TilesBox()
    {
      InitializeComponent();

      // Registers the root element as the tab stop for the whole box.
      SetTabStopCtrl(new Control[1] { xMe });

      P_Layout = "HORIZONTAL,STANDARD";
      P_Theme = "DEFAULT";
    }

    // Default metadata is 0, so these sizes only get real values once PDV_LayoutInit or
    // PDV_SetProperty assigns them.
    public static readonly DependencyProperty L_RefSize3Property = DependencyProperty.Register("L_RefSize3", typeof(int), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(0));
    public int L_RefSize3
    {
      get { return (int)GetValue(L_RefSize3Property); }
      set
      {
        // WPF bindings and XAML write dependency properties straight through SetValue and skip
        // this setter, so the loop below runs only when the value is assigned through the CLR
        // property. It reaches only groups present at that moment, so groups added later do not
        // get the value from here.
        SetValue(L_RefSize3Property, value);

        // Each child is cast to PDV_TilesBoxGroup, which requires the box's direct children to be
        // groups.
        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).L_RefSize2 = value;
      }
    }

    public static readonly DependencyProperty L_ImageSizeBig3Property = DependencyProperty.Register("L_ImageSizeBig3", typeof(int), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(0));
    public int L_ImageSizeBig3
    {
      get { return (int)GetValue(L_ImageSizeBig3Property); }
      set
      {
        SetValue(L_ImageSizeBig3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).L_ImageSizeBig2 = value;
      }
    }

    public static readonly DependencyProperty L_ImageSizeNormal3Property = DependencyProperty.Register("L_ImageSizeNormal3", typeof(int), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(0));
    public int L_ImageSizeNormal3
    {
      get { return (int)GetValue(L_ImageSizeNormal3Property); }
      set
      {
        SetValue(L_ImageSizeNormal3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).L_ImageSizeNormal2 = value;
      }
    }

    public static readonly DependencyProperty L_ImageSizeSmall3Property = DependencyProperty.Register("L_ImageSizeSmall3", typeof(int), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(0));
    public int L_ImageSizeSmall3
    {
      get { return (int)GetValue(L_ImageSizeSmall3Property); }
      set
      {
        SetValue(L_ImageSizeSmall3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).L_ImageSizeSmall2 = value;
      }
    }

    public static readonly DependencyProperty L_TextHorizontalAlignment3Property = DependencyProperty.Register("L_TextHorizontalAlignment3", typeof(System.Windows.HorizontalAlignment), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(System.Windows.HorizontalAlignment.Left));
    public System.Windows.HorizontalAlignment L_TextHorizontalAlignment3
    {
      get { return (System.Windows.HorizontalAlignment)GetValue(L_TextHorizontalAlignment3Property); }
      set
      {
        SetValue(L_TextHorizontalAlignment3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).L_TextHorizontalAlignment2 = value;
      }
    }

    // Runs after the base layout defaults and assigns the same values as the designer defaults in
    // the class attributes (margin 3, reference size 50, image sizes 48/48/28, text left). Each
    // assignment goes through a setter above, so it also reaches any groups already present.
    public override void PDV_LayoutInit()
    {
      base.PDV_LayoutInit();

      L_TextHorizontalAlignment3 = System.Windows.HorizontalAlignment.Left;

      L_Margin3 = new Thickness(3);
      L_RefSize3 = 50;
      L_ImageSizeBig3 = 48;
      L_ImageSizeNormal3 = 48;
      L_ImageSizeSmall3 = 28;
    }

    // The metadata default is "Tahoma", but the setter's pass down to groups only happens on
    // assignment, as in PDV_ThemeInit.
    public static readonly DependencyProperty T_FontFamily3Property = DependencyProperty.Register("T_FontFamily3", typeof(string), typeof(PDV_TilesBox), new FrameworkPropertyMetadata("Tahoma"));
    public string T_FontFamily3
    {
      get { return (string)GetValue(T_FontFamily3Property); }
      set
      {
        SetValue(T_FontFamily3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).T_FontFamily2 = value;
      }
    }

    public static readonly DependencyProperty T_FontSize3Property = DependencyProperty.Register("T_FontSize3", typeof(double), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(11d));
    public double T_FontSize3
    {
      get { return (double)GetValue(T_FontSize3Property); }
      set
      {
        SetValue(T_FontSize3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).T_FontSize2 = value;
      }
    }

    public static readonly DependencyProperty T_TextColor3Property = DependencyProperty.Register("T_TextColor3", typeof(System.Windows.Media.Brush), typeof(PDV_TilesBox), new FrameworkPropertyMetadata(System.Windows.SystemColors.WindowTextBrush));
    public System.Windows.Media.Brush T_TextColor3
    {
      get { return (System.Windows.Media.Brush)GetValue(T_TextColor3Property); }
      set
      {
        SetValue(T_TextColor3Property, value);

        for(int i = 0; i < P_Items.Count; i += 1)
          (P_Items[i] as PDV_TilesBoxGroup).T_TextColor2 = value;
      }
    }

    // Box-level brushes for the disabled state and the border are looked up in the control's
    // resources under the upper-cased theme name plus a ".Box." suffix. A theme of "default" and
    // one of "DEFAULT" therefore resolve to the same entries.
    public override void PDV_ThemeInit()
    {
      base.PDV_ThemeInit();

      // Upper-casing makes the theme name case-insensitive for the resource lookup.
      String sTheme = P_Theme.ToUpper();

      // The normal, over and pressed states all share the control background brush, so the box
      // shows no visual change on hover or press.
      T_Background = PTBConverter.StringToBrush("[control]");
      T_BackgroundIsOver = T_Background;
      T_BackgroundIsPressed = T_Background;
      T_BackgroundIsDisabled = PTBConverter.StringToBrush((String)Resources[sTheme + ".Box.BackgroundIsDisabled"]);
      T_BorderColor = PTBConverter.StringToBrush((String)Resources[sTheme + ".Box.BorderColor"]);
      T_BorderColorIsOver = T_BorderColor;
      T_BorderColorIsPressed = T_BorderColor;
      T_BorderColorIsDisabled = PTBConverter.StringToBrush((String)Resources[sTheme + ".Box.BorderColorIsDisabled"]);
      // All four border thicknesses are zero, so the border colours set above are not visible
      // unless a later step changes the thickness.
      T_BorderThickness = new Thickness(0);
      T_BorderThicknessIsOver = new Thickness(0);
      T_BorderThicknessIsPressed = new Thickness(0);
      T_BorderThicknessIsDisabled = new Thickness(0);

      T_Background1 = PTBConverter.StringToBrush("[transparent]");
      // States 1 and 2 read T_Background3 and T_BorderColor3, so these are assigned here first
      // with the same "#0078D7" colour that is set again below. Keep this order in mind when
      // reordering these blocks.
      T_Background3 = PTBConverter.StringToBrush("#0078D7");
      T_BorderColor3 = T_Background3;
      T_BackgroundIsOver1 = T_Background3;
      T_BackgroundIsPressed1 = T_Background3;
      T_BackgroundIsSelected1 = T_Background3;
      T_BackgroundIsDisabled1 = T_Background3;
      T_BorderColor1 = PTBConverter.StringToBrush("[transparent]");
      T_BorderColorIsOver1 = T_BorderColor3;
      T_BorderColorIsPressed1 = T_BorderColor3;
      T_BorderColorIsSelected1 = T_BorderColor3;
      T_BorderColorIsDisabled1 = T_BorderColor3;
      T_BorderThickness1 = new Thickness(0);
      T_BorderThicknessIsOver1 = new Thickness(0);
      T_BorderThicknessIsPressed1 = new Thickness(0);
      T_BorderThicknessIsSelected1 = new Thickness(0);
      T_BorderThicknessIsDisabled1 = new Thickness(0);

      // State 2 mirrors state 1: transparent at rest, and the state-3 brush when over, pressed,
      // selected or disabled.
      T_Background2 = PTBConverter.StringToBrush("[transparent]");
      T_BackgroundIsOver2 = T_Background3;
      T_BackgroundIsPressed2 = T_Background3;
      T_BackgroundIsSelected2 = T_Background3;
      T_BackgroundIsDisabled2 = T_Background3;
      T_BorderColor2 = PTBConverter.StringToBrush("[transparent]");
      T_BorderColorIsOver2 = T_BorderColor3;
      T_BorderColorIsPressed2 = T_BorderColor3;
      T_BorderColorIsSelected2 = T_BorderColor3;
      T_BorderColorIsDisabled2 = T_BorderColor3;
      T_BorderThickness2 = new Thickness(0);
      T_BorderThicknessIsOver2 = new Thickness(0);
      T_BorderThicknessIsPressed2 = new Thickness(0);
      T_BorderThicknessIsSelected2 = new Thickness(0);
      T_BorderThicknessIsDisabled2 = new Thickness(0);

      // In state 3, over, pressed and selected all reuse the same brush. Only the disabled state
      // has a separate brush, and that brush is also used for the disabled border colour.
      T_Background3 = PTBConverter.StringToBrush("#0078D7");
      T_BackgroundIsOver3 = T_Background3;
      T_BackgroundIsPressed3 = T_Background3;
      T_BackgroundIsSelected3 = T_Background3;
      T_BackgroundIsDisabled3 = PTBConverter.StringToBrush("#FFD4D4D4");
      T_BorderColor3 = T_Background3;
      T_BorderColorIsOver3 = T_BorderColor3;
      T_BorderColorIsPressed3 = T_BorderColor3;
      T_BorderColorIsSelected3 = T_BorderColor3;
      T_BorderColorIsDisabled3 = T_BackgroundIsDisabled3;
      T_BorderThickness3 = new Thickness(0);
      T_BorderThicknessIsOver3 = new Thickness(0);
      T_BorderThicknessIsPressed3 = new Thickness(0);
      T_BorderThicknessIsSelected3 = new Thickness(0);
      T_BorderThicknessIsDisabled3 = new Thickness(0);

      // Setting the text values through the setters sends them to every existing group, matching
      // the designer defaults in the class attributes.
      T_FontFamily3 = "Tahoma";
      T_FontSize3 = 11;
      T_TextColor3 = PTBConverter.StringToBrush("[white]");
    }

    // Names are matched after ToLower, so "FontSize3" and "fontsize3" are handled the same way.
    // Numeric values go through Int32.Parse, which throws FormatException for text such as "11.5"
    // or "abc" and OverflowException for values beyond the int range.
    public override void PDV_SetProperty(String sName, String sValue)
    {
      switch(sName.ToLower())
      {
        case "imagesizebig3":
          L_ImageSizeBig3 = Int32.Parse(sValue);
          return;

        case "imagesizenormal3":
          L_ImageSizeNormal3 = Int32.Parse(sValue);
          return;

        case "imagesizesmall3":
          L_ImageSizeSmall3 = Int32.Parse(sValue);
          return;

        case "refsize3":
          L_RefSize3 = Int32.Parse(sValue);
          return;

        case "texthorizontalalignment3":
          L_TextHorizontalAlignment3 = PTBConverter.StringToHorizontalAlignment(sValue);
          return;

        case "fontfamily3":
          T_FontFamily3 = sValue;
          return;

        case "fontsize3":
          // Font size is parsed as an integer even though the property is a double, so fractional
          // sizes cannot be set through this path.
          T_FontSize3 = Int32.Parse(sValue);
          return;

        case "textcolor3":
          T_TextColor3 = PTBConverter.StringToBrush(sValue);
          return;
      }

      // Only names not matched above reach the base control, so these eight names override any
      // base handling of the same name.
      base.PDV_SetProperty(sName, sValue);
    }

    // Mirrors PDV_SetProperty for the same eight names. The font size is written with
    // double.ToString, so it round-trips as "11" for the default value.
    public override String PDV_GetProperty(String sProperty)
    {
      switch(sProperty.ToLower())
      {
        case "imagesizebig3":
          return L_ImageSizeBig3.ToString();

        case "imagesizenormal3":
          return L_ImageSizeNormal3.ToString();

        case "imagesizesmall3":
          return L_ImageSizeSmall3.ToString();

        case "refsize3":
          return L_RefSize3.ToString();

        case "texthorizontalalignment3":
          return PTBConverter.HorizontalAlignmentToString(L_TextHorizontalAlignment3);

        case "fontfamily3":
          return T_FontFamily3;

        case "fontsize3":
          return T_FontSize3.ToString();

        case "textcolor3":
          return PTBConverter.BrushToString(T_TextColor3);
      }

      return base.PDV_GetProperty(sProperty);
    }

    // Counts the grandchildren of the item found by the key path. For a group whose subgroups hold
    // 2, 1 and 1 tiles, this returns 4, so callers see tiles rather than subgroups. A key that
    // resolves to nothing gives 0.
    public override int PDV_ItemCount(String[] sKey)
    {
      PTBUserControl oItem = PDV_GetItem(sKey);
      if(oItem == null)
        return 0;

      int iCount = 0;
      for(int i = 0; i < oItem.P_Items.Count; i += 1)
      {
        iCount += oItem.P_Items[i].P_Items.Count;
      }

      return iCount;
    }

    // Maps a flat tile index onto the subgroups by subtracting each subgroup's size until the
    // index fits. With subgroup sizes 2, 1, 1 and iIndex 2, the first subgroup is skipped (2 is
    // not below 2, leaving 0), and the key of the first tile in the second subgroup is returned.
    public override String PDV_GetItemKey(String[] sKey, int iIndex)
    {
      PTBUserControl oItem = PDV_GetItem(sKey);
      if(oItem == null)
        return "<unfound>";

      int oiIndex = iIndex;
      for(int i = 0; i < oItem.P_Items.Count; i += 1)
      {
        if(oiIndex < oItem.P_Items[i].P_Items.Count)
          return oItem.P_Items[i].P_Items[oiIndex].P_Key;
        
        oiIndex -= oItem.P_Items[i].P_Items.Count;
      }

      // The out-of-range marker reports the index as 1-based, so iIndex 4 yields "<outofrange:5>".
      return "<outofrange:" + (iIndex + 1).ToString() + ">";
    }

    // Adds a group directly under the box under the given key. The attributes above describe the
    // group type to the designer.
    [PTBUserControlAttribute("PDV_TilesBoxGroup", "TILESBOX.GROUP", "Group", "TilesBoxGroup", "Group of tiles.", false)]
    public bool PDV_AddGroup(String sKey, String[] sProperties)
    {
      return PDV_AddItem<PDV_TilesBoxGroup>(sKey, sProperties);
    }

    [PTBUserControlAttribute("PDV_TilesBoxItem", "TILESBOX.ITEM", "Item", "TilesBoxItem", "", false)]
    [PTBUserControlPropertyAttribute("Visibility", "Filters/Visibility", "Show", "Text")]
    [PTBUserControlValueAttribute("Visibility", "Show", "Show", "Visible", "Hidden")]
    [PTBUserControlValueAttribute("Visibility", "Hide", "Hide", "Hidden", "Collapsed")]
    [PTBUserControlPropertyAttribute("Layout", "Filters/Layout", "STANDARD", "Text")]
    [PTBUserControlPropertyAttribute("LayoutImageLayout", "Filters/LayoutImageLayout", "ABOVE", "Text")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "ABOVE", "ABOVE")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "ABOVELEFT", "ABOVELEFT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "BELOW", "BELOW")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "BELOWLEFT", "BELOWLEFT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "EFFECTIVELEFT", "EFFECTIVELEFT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "EFFECTIVERIGHT", "EFFECTIVERIGHT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "LEFT", "LEFT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "LEFTBELOW", "LEFTBELOW")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "LEFTABOVE", "LEFTABOVE")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "RIGHT", "RIGHT")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "RIGHTBELOW", "RIGHTBELOW")]
    [PTBUserControlValueAttribute("LayoutImageLayout", "RIGHTABOVE", "RIGHTABOVE")]
    [PTBUserControlPropertyAttribute("Margin", "Filters/Margin", "3", "Text")]
    [PTBUserControlPropertyAttribute("BackgroundColor", "Filters/BackgroundColor", "[transparent]", "ColorPicker")]
    [PTBUserControlPropertyAttribute("TextColor", "Filters/TextColor", "[white]", "ColorPicker")]
    [PTBUserControlPropertyAttribute("TextBindingParent", "Filters/TextBinding", "Text", "Text")]
    [PTBUserControlPropertyAttribute("FontFamily", "Filters/FontFamily", "TAHOMA", "Text")]
    [PTBUserControlPropertyAttribute("FontSize", "Filters/FontSize(PX)", "11", "Text")]
    [PTBUserControlPropertyAttribute("FontWeight", "Filters/FontWeight", "Normal", "Text")]
    [PTBUserControlValueAttribute("FontWeight", "Normal", "Normal")]
    [PTBUserControlValueAttribute("FontWeight", "Light", "Light")]
    [PTBUserControlValueAttribute("FontWeight", "Medium", "Medium")]
    [PTBUserControlValueAttribute("FontWeight", "SemiBold", "SemiBold")]
    [PTBUserControlValueAttribute("FontWeight", "Bold", "Bold")]
    [PTBUserControlValueAttribute("FontWeight", "Black", "Black")]
    [PTBUserControlPropertyAttribute("TextHorizontalAlignment", "Filters/TextHorizontalAlignment", "Left", "Text")]
    [PTBUserControlValueAttribute("TextHorizontalAlignment", "Left", "Left")]
    [PTBUserControlValueAttribute("TextHorizontalAlignment", "Center", "Center")]
    [PTBUserControlValueAttribute("TextHorizontalAlignment", "Right", "Right")]
    [PTBUserControlValueAttribute("TextHorizontalAlignment", "Stretch", "Stretch")]
    [PTBUserControlPropertyAttribute("TextVerticalAlignment", "Filters/TextVerticalAlignment", "Stretch", "Text")]
    [PTBUserControlValueAttribute("TextVerticalAlignment", "Left", "Top")]
    [PTBUserControlValueAttribute("TextVerticalAlignment", "Center", "Center")]
    [PTBUserControlValueAttribute("TextVerticalAlignment", "Right", "Bottom")]
    [PTBUserControlValueAttribute("TextVerticalAlignment", "Stretch", "Stretch")]
    public bool PDV_AddItem(String sGroupKey, String sKey, String[] sProperties)
    {
      // The hard cast requires the key to name a group, not a tile or subgroup. An unknown key
      // returns false before anything is created.
      PDV_TilesBoxGroup oGroup = (PDV_TilesBoxGroup)PDV_GetItem(sGroupKey);
      if(oGroup == null)
        return false;

      // Creates a new subgroup keyed by the current subgroup count and places the tile in it. The
      // repacking below then rebuilds all subgroups of the group, so this one-tile subgroup only
      // lasts until then.
      if(oGroup.PDV_AddItem<PDV_TilesBoxSubGroup>(oGroup.P_Items.Count.ToString(), new String[0]) == false)
        return false;

      bool bResult = ((PDV_TilesBoxSubGroup)oGroup.P_Items.Last()).PDV_AddItem<PDV_TilesBoxItem>(sKey, sProperties);

      // Repacking runs even if the tile add failed. Because it discards every subgroup and
      // rebuilds only around existing tiles, an empty subgroup left by a failed add disappears.
      // The returned value still reflects only the tile add.
      PDV_OptimizeSubGroupUsage(sGroupKey);

      return bResult;
    }

    // Tiles sit inside subgroups, so a move inside the same subgroup reorders tiles there.
    // Otherwise the two tiles' subgroups are reordered inside their group, which moves every tile
    // that shares the moving tile's subgroup.
    public override bool PDV_MoveItem(String[] key, String before)
    {
      PTBUserControl oItem = PDV_GetItem(key);
      if(oItem == null)
        return false;

      // Overwrites the last element of the caller's key array in place, turning the path to the
      // moving tile into the path to the target tile.
      key[key.Length - 1] = before;
      PTBUserControl oItemTo = PDV_GetItem(key);
      if(oItemTo == null)
        return false;

      if(oItem.P_ParentBox.P_Key == oItemTo.P_ParentBox.P_Key)
        return oItem.P_ParentBox.PDV_MoveItem(oItem.P_Key, oItemTo.P_Key);

      return oItem.P_ParentBox.P_ParentBox.PDV_MoveItem(oItem.P_ParentBox.P_Key, oItemTo.P_ParentBox.P_Key);
    }

    // Collects every tile of the group in order, drops all subgroups, then refills new subgroups
    // keyed "0", "1" and so on. A visible SMALL tile joins the last subgroup only if that subgroup
    // has no visible non-small tile and at most one visible small tile. Any other visible tile
    // starts a new subgroup, and a hidden tile is appended to the last subgroup. For example,
    // visible S, S, S, N and a hidden H become [S,S], [S], [N,H].
    public void PDV_OptimizeSubGroupUsage(String sGroupKey)
    {
      PDV_TilesBoxGroup oGroup = (PDV_TilesBoxGroup)PDV_GetItem(sGroupKey);
      if(oGroup == null)
        return;

      List<PDV_TilesBoxItem> oItems = new List<PDV_TilesBoxItem>();
      for(int i = 0; i < oGroup.P_Items.Count; i += 1)
      {
        for(int e = 0; e < oGroup.P_Items[i].P_Items.Count; e += 1)
        {
          oItems.Add((PDV_TilesBoxItem)oGroup.P_Items[i].P_Items[e]);
        }
        // Each old subgroup's list is cleared before the subgroup itself is dropped, so tiles are
        // no longer held by the discarded subgroups.
        oGroup.P_Items[i].P_Items.Clear();
      }
      oGroup.P_Items.Clear();

      for(int i = 0; i < oItems.Count; i += 1)
      {
        PDV_TilesBoxSubGroup oSubGroup = null;
        if(oGroup.P_Items.Count > 0)
          oSubGroup = (PDV_TilesBoxSubGroup)oGroup.P_Items.Last();
        if(oSubGroup != null && oItems[i].P_Visibility == Visibility.Visible)
        {
          int iSmallItemCount = 0;
          int iNormalItemCount = 0;
          for(int a = 0; a < oSubGroup.P_Items.Count; a += 1)
          {
            if(oSubGroup.P_Items[a].P_Visibility == Visibility.Visible)
            {
              if(oSubGroup.P_Items[a].P_Layout.ToUpper() == "SMALL")
                iSmallItemCount += 1;
              else
                iNormalItemCount += 1;
            }
          }
          // Layout names are compared in upper case, so "small" and "Small" both count as small
          // tiles.
          if((iNormalItemCount > 0) || (iSmallItemCount > 1) || (oItems[i].P_Layout.ToUpper() != "SMALL"))
            oSubGroup = null;
        }

        if(oSubGroup == null)
        {
          // If creating a subgroup fails, repacking stops, and the remaining collected tiles are
          // left out of the group.
          if(oGroup.PDV_AddItem<PDV_TilesBoxSubGroup>(oGroup.P_Items.Count.ToString(), new String[0]) == false)
            return;

          oSubGroup = (PDV_TilesBoxSubGroup)oGroup.P_Items.Last();
        }

        // Tiles are added straight to the list instead of through PDV_AddItem, so the parent link
        // is set by hand on the next line to keep later moves and lookups working.
        oSubGroup.P_Items.Add(oItems[i]);
        oItems[i].P_ParentBox = oSubGroup;
      }
    }
  }
}

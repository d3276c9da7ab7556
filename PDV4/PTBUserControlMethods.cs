/*
 * Builds a tree of WPF user controls, each holding its children in P_Items and a back link in
 * P_ParentBox under a key, and lets a host drive the tree through property names and key paths.
 * Layout and theme values have four levels, and each numbered setter shifts its value one level
 * down into the direct children, so a parent styles up to three generations below it. Setting
 * P_Layout or P_Theme reruns PDV_LayoutLoad with PDV_LayoutInit, or PDV_ThemeInit, which pick a
 * template and copy the parent's levels. Other methods find, add, move, delete and select
 * children, keeping a selection history for each parent.
 */
#pragma warning disable 1998, 1591
namespace PDV4
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Automation;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Media;

  public partial class PTBUserControl: UserControl
  {

    /// <summary>
    /// Null marks a root. PDV_LayoutInit, PDV_ThemeInit, PDV_SelectMe, PDV_GetFullKey and
    /// PDV_IsItemEnabledAndVisible all read it, and the key-path delete and move overloads act
    /// through it on the found item. PDV_AddItem sets it before the child's layout and theme, which
    /// is what lets the child's init copy from the right parent. It is a plain property, so
    /// changing it raises no notification and reruns no init, and nothing here clears it when a
    /// child leaves P_Items.
    /// </summary>
    public PTBUserControl P_ParentBox { get; set; }
    #region ___________ P_KEY ___________
    /// <summary>
    /// Defaults to the empty string; PDV_GetFullKey skips an empty parent key, so a root left at ""
    /// adds nothing to its children's full keys.
    /// </summary>
    public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("P_Key", typeof(string), typeof(PTBUserControl), 
      new FrameworkPropertyMetadata(""));
    /// <summary>
    /// Lookups, moves, deletes and history entries all compare this key with ==, so matching is
    /// exact and case-sensitive: "Tab" and "tab" are different children. Uniqueness among siblings
    /// is checked only by the single-key PDV_AddItem, and only when the key is not its skip marker;
    /// assigning P_Key directly checks nothing.
    /// </summary>
    public string P_Key
    {
      get { return (string)GetValue(KeyProperty); }
      set { SetValue(KeyProperty, value); }
    }
    #endregion
    #region ___________ P_IGNOREINCORRECTLAYOUT ___________
    /// <summary>
    /// Empty hook that derived controls can override; nothing in the base calls it.
    /// </summary>
    public virtual void PDV_PreDelete() {}
    /// <summary>
    /// Plain property defaulting to false, so a template name that is not found shows a message box
    /// unless this was set first. It is read during PDV_LayoutLoad, so it must be set before
    /// P_Layout to affect that load. PDV_SetProperty in this class has no name for it, so the
    /// properties passed to PDV_AddItem cannot set it, and they are applied only after the child's
    /// first layout load anyway.
    /// </summary>
    public bool P_IgnoreIncorrectLayout { get; set; }
    #endregion
    #region ___________ P_CHECKED ___________
    /// <summary>
    /// Registered as an attached property but read and written here through the instance wrapper.
    /// Bindings and styles that set it go straight to the property system and skip the setter
    /// below, so they change the stored value without reaching the background button. AffectsRender
    /// asks for a redraw whenever the value changes.
    /// </summary>
    public static readonly DependencyProperty P_CheckedProperty = DependencyProperty.RegisterAttached("P_Checked", typeof(bool), typeof(PTBUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    public bool P_Checked 
    {
      get { return (bool)GetValue(P_CheckedProperty); }
      // The inner button may not exist until the template is applied, so the value is pushed again
      // once the control has loaded.
      set 
      {
        SetValue(P_CheckedProperty, value);
        // PTBTools.FindChild looks in this control for an element of that type named
        // "xBackground". It is searched again on each set and gives null until the template has
        // produced the button, for example on a set made in a constructor or from XAML attributes
        // before loading.
        MyButton button = PTBTools.FindChild<MyButton>(this, "xBackground");
        if (button != null)
        {
          button.MyIsChecked = value;
        }
        else
        {
          // Each set made before loading adds another Loaded handler; FinalizeChecked removes one
          // per run.
          this.Loaded += new RoutedEventHandler(FinalizeChecked);
        }
      }
    }
    /// <summary>
    /// Runs on Loaded once for each handler the setter added. Several sets before loading give
    /// several runs; each removes one handler and applies the current value, so the button ends
    /// with the last value set.
    /// </summary>
    private void FinalizeChecked(object sender, RoutedEventArgs e)
    {
      // Removing with a new delegate works because delegates compare by target and method. It
      // comes first so that, if the button is still missing and the setter adds the handler again,
      // exactly one handler waits for the next Loaded instead of their number growing.
      this.Loaded -= new RoutedEventHandler(FinalizeChecked);
      // Assigning the value to itself runs the setter again now that the template, and so the
      // button, should exist.
      this.P_Checked = this.P_Checked;
    }
    #endregion
    #region ___________ P_ENABLED ___________
    /// <summary>
    /// Separate from the framework IsEnabled; this class does not link the two. PDV_DeleteItem
    /// skips children whose P_Enabled is false when it picks the next selection, and
    /// PDV_IsItemEnabledAndVisible requires it on the item and each ancestor. The "enabled" name in
    /// PDV_GetProperty and PDV_SetProperty converts it through PTBConverter.
    /// </summary>
    public static readonly DependencyProperty P_EnabledProperty = DependencyProperty.Register("P_Enabled", typeof(bool), typeof(PTBUserControl), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
    public bool P_Enabled 
    { 
      get { return (bool)GetValue(P_EnabledProperty); } 
      set { SetValue(P_EnabledProperty, value); }
    }
    #endregion
    #region ___________ P_ITEMS ___________
    /// <summary>
    /// Registered with a null default; the constructor creates the list, and the many setters that
    /// loop over it rely on it never being null.
    /// </summary>
    public static readonly DependencyProperty P_ItemsProperty = DependencyProperty.Register("P_Items", typeof(ObservableCollection<PTBUserControl>), typeof(PTBUserControl), 
      new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Order matters: it is the search order for PDV_GetItem, the ranking used by
    /// PDV_SelectMeReorganizeZIndex and the order PDV_MoveItem changes with
    /// ObservableCollection.Move. Replacing the whole collection through this setter does not set
    /// the new children's P_ParentBox, and the cascade setters then loop over the new list.
    /// </summary>
    public ObservableCollection<PTBUserControl> P_Items 
    { 
      get { return (ObservableCollection<PTBUserControl>)GetValue(P_ItemsProperty); }
      set { SetValue(P_ItemsProperty, value); }
    }
    #endregion
    #region ___________ P_LAYOUT ___________
    /// <summary>
    /// The "STANDARD" default does not run OnLayoutChanged, because a default is not a change; the
    /// first template load happens when P_Layout is first set, either to a new name or through the
    /// same-value branch of the setter.
    /// </summary>
    public static readonly DependencyProperty P_LayoutProperty = DependencyProperty.Register("P_Layout", typeof(string), typeof(PTBUserControl), 
      new FrameworkPropertyMetadata("STANDARD", new PropertyChangedCallback(OnLayoutChanged)));
    public string P_Layout 
    { 
      get { return (string)GetValue(P_LayoutProperty); }
      // Setting the same name again still reloads the template and layout values, because the
      // property system raises no change callback for an unchanged value.
      set
      {
        // Compared with ==, so case matters here even though the template lookup upper-cases:
        // going from "card" to "CARD" counts as a change and runs the callback, which has the same
        // effect as the reload branch.
        if ((string)GetValue(P_LayoutProperty) == value)
        {
          this.PDV_LayoutLoad();
          this.PDV_LayoutInit();
        }
        else
        {
          SetValue(P_LayoutProperty, value);
        }
      } 
    }
    /// <summary>
    /// Runs for every real change, including sets made from XAML or bindings that bypass the CLR
    /// setter.
    /// </summary>
    private static void OnLayoutChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
    {
      // The callback is registered only on this type's metadata, so the source is a PTBUserControl
      // or a derived type. PDV_LayoutLoad is not virtual but PDV_LayoutInit is, so a derived init
      // runs here. By the time this init runs, the children have already run their own init inside
      // PDV_LayoutLoad; this init's numbered setters then write into their levels once more.
      PTBUserControl control = (PTBUserControl)source;
      control.PDV_LayoutLoad();
      control.PDV_LayoutInit();
    }
    #endregion
    #region ___________ P_OPACITY ___________
    /// <summary>
    /// Kept apart from the framework Opacity; this class does not apply it to anything itself.
    /// PDV_RefreshMe toggles it to make listeners redraw, and the "opacity" name reads and writes
    /// it as text.
    /// </summary>
    public static readonly DependencyProperty P_OpacityProperty = DependencyProperty.Register("P_Opacity", typeof(double), typeof(PTBUserControl), 
      new FrameworkPropertyMetadata(1.0));
    public double P_Opacity 
    { 
      get { return (double)GetValue(P_OpacityProperty); }
      set { SetValue(P_OpacityProperty, value); }
    }
    #endregion
    #region ___________ P_SELECTED ___________
    /// <summary>
    /// Also registered as attached and set only through the wrapper here. PDV_SelectMe clears it on
    /// each sibling before setting it on the chosen one, so PDV_GetSelectedItemKey, which returns
    /// the first match, normally sees a single selected child.
    /// </summary>
    public static readonly DependencyProperty P_SelectedProperty = DependencyProperty.RegisterAttached("P_Selected", typeof(bool), typeof(PTBUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    public bool P_Selected 
    {
      get { return (bool)GetValue(P_SelectedProperty); }
      set 
      { 
        SetValue(P_SelectedProperty, value); 
        // Unlike P_Checked, nothing is deferred here if the button is missing; the selection is
        // pushed again after loading only by FinalizeForcedSelection.
        MyButton button = PTBTools.FindChild<MyButton>(this, "xBackground");
        if (button != null)
        {
          button.MyIsSelected = value;
        }
      }
    }
    #endregion
    #region ___________ P_SELECTING ___________
    /// <summary>
    /// Pushed into the background button the same way as P_Selected, with no deferral when the
    /// button is missing. The only writer shown is PDV_SelectMe, around its first host
    /// notification.
    /// </summary>
    public static readonly DependencyProperty P_SelectingProperty = DependencyProperty.RegisterAttached("P_Selecting", typeof(bool), typeof(PTBUserControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    public bool P_Selecting
    {
      get { return (bool)GetValue(P_SelectingProperty); }
      set 
      { 
        SetValue(P_SelectingProperty, value); 
        MyButton button = PTBTools.FindChild<MyButton>(this, "xBackground");
        if (button != null)
        {
          button.MyIsSelecting = value;
        }
      }
    }
    #endregion
    /// <summary>
    /// Keys of the children in order of selection, the latest last; PDV_DeleteItem uses it to pick
    /// which child to select after a removal.
    /// </summary>
    public List<string> P_LastSelected { get; set; }
    #region ___________ P_THEME ___________
    /// <summary>
    /// The base PDV_ThemeInit never reads the theme name; a change only serves to rerun the init,
    /// so two different names give the same result unless a derived override reads P_Theme. The
    /// "DEFAULT" default runs no callback.
    /// </summary>
    public static readonly DependencyProperty P_ThemeProperty = DependencyProperty.RegisterAttached("P_Theme", typeof(string), typeof(PTBUserControl), 
      new FrameworkPropertyMetadata("DEFAULT", new PropertyChangedCallback(OnThemeChanged)));
    public string P_Theme 
    { 
      get { return (string)GetValue(P_ThemeProperty); }
      // Same rule as P_Layout: setting the current theme again still reruns PDV_ThemeInit.
      set
      {
        if ((string)GetValue(P_ThemeProperty) == value)
        {
          this.PDV_ThemeInit();
        }
        else
        {
          SetValue(P_ThemeProperty, value);
        }
      } 
    }
    /// <summary>
    /// PDV_ThemeInit is virtual, so a derived control's override is what runs; a change made
    /// through a binding or XAML reaches the init only through this callback.
    /// </summary>
    private static void OnThemeChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
    {
      PTBUserControl control = (PTBUserControl)source;
      control.PDV_ThemeInit();
    }
    #endregion
    #region ___________ P_TOOLTIP ___________
    /// <summary>
    /// Holds a MyTextBlock rather than a string. PDV_SetProperty creates it on first use and
    /// afterwards changes only its MyText, so the property itself keeps the same block while the
    /// text changes.
    /// </summary>
    public static readonly DependencyProperty P_TooltipProperty = DependencyProperty.Register("P_Tooltip", typeof(MyTextBlock), typeof(PTBUserControl), new FrameworkPropertyMetadata(null));
    public MyTextBlock P_Tooltip 
    { 
      get { return (MyTextBlock)GetValue(P_TooltipProperty); } 
      set { SetValue(P_TooltipProperty, value); }
    }
    #endregion
    #region ___________ P_VISIBILITY ___________
    /// <summary>
    /// Separate from the framework Visibility. PDV_DeleteItem only reselects a child whose value is
    /// exactly Visible, and PDV_IsItemEnabledAndVisible rejects Hidden and Collapsed, which over
    /// the three enum values is the same test.
    /// </summary>
    public static readonly DependencyProperty P_VisibilityProperty = DependencyProperty.Register("P_Visibility", typeof(System.Windows.Visibility), typeof(PTBUserControl), new FrameworkPropertyMetadata(System.Windows.Visibility.Visible));
    public System.Windows.Visibility P_Visibility 
    { 
      get { return (System.Windows.Visibility)GetValue(P_VisibilityProperty); }
      set { SetValue(P_VisibilityProperty, value); }
    }
    #endregion
    #region ___________ P_ZINDEX ___________
    /// <summary>
    /// Written by PDV_SelectMeReorganizeZIndex; it reaches the screen only through whatever the
    /// template or panel binds to it.
    /// </summary>
    public static readonly DependencyProperty P_ZindexProperty = DependencyProperty.Register("P_Zindex", typeof(int), typeof(PTBUserControl), new FrameworkPropertyMetadata(0));
    public int P_Zindex 
    { 
      get { return (int)GetValue(P_ZindexProperty); }
      set { SetValue(P_ZindexProperty, value); }
    }
    #endregion
    #region __________________ L DIMENSIONS __________________
    #region ___________ L_FLOWDIRECTION ___________
    /// <summary>
    /// Has no numbered levels and no setter logic, so it does not flow down the tree:
    /// PDV_LayoutInit resets it only on a root, and children keep their own value unless the
    /// "flowdirection" name is set on them.
    /// </summary>
    public static readonly DependencyProperty L_FlowDirectionProperty = DependencyProperty.Register("L_FlowDirection", typeof(System.Windows.FlowDirection), typeof(PTBUserControl), new FrameworkPropertyMetadata(FlowDirection.LeftToRight));
    public FlowDirection L_FlowDirection 
    { 
      get { return (FlowDirection)GetValue(L_FlowDirectionProperty); }
      set { SetValue(L_FlowDirectionProperty, value); }
    }
    #endregion
    #region ___________ L_CORNERRADIUS ___________
    /// <summary>
    /// Level 0 is the value this control uses itself; its plain setter pushes nothing further, so
    /// the cascade from a parent stops here.
    /// </summary>
    public static readonly DependencyProperty L_CornerRadiusProperty = DependencyProperty.Register("L_CornerRadius", typeof(CornerRadius), typeof(PTBUserControl), new FrameworkPropertyMetadata(new CornerRadius(0)));
    public CornerRadius L_CornerRadius
    { 
      get { return (CornerRadius)GetValue(L_CornerRadiusProperty); }
      set { SetValue(L_CornerRadiusProperty, value); }
    }
    /// <summary>
    /// The numbered values step down one tree level: this control's L_CornerRadius1 becomes each
    /// child's L_CornerRadius, its L_CornerRadius2 becomes each child's L_CornerRadius1, and so on.
    /// Setting a level pushes the value only into direct children; deeper levels follow through
    /// each child's own setter.
    /// </summary>
    public static readonly DependencyProperty L_CornerRadius1Property = DependencyProperty.Register("L_CornerRadius1", typeof(CornerRadius), typeof(PTBUserControl), new FrameworkPropertyMetadata(new CornerRadius(0)));
    public CornerRadius L_CornerRadius1
    { 
      get { return (CornerRadius)GetValue(L_CornerRadius1Property); }
      set 
      { 
        SetValue(L_CornerRadius1Property, value); 
        // Assumes P_Items is not null, which holds once the constructor has run.
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          // Writes the child's level 0, which stores without pushing, so a level-1 set touches
          // only this control and its direct children.
          this.P_Items[i].L_CornerRadius = value;
        }
      }
    }
    public static readonly DependencyProperty L_CornerRadius2Property = DependencyProperty.Register("L_CornerRadius2", typeof(CornerRadius), typeof(PTBUserControl), new FrameworkPropertyMetadata(new CornerRadius(0)));
    public CornerRadius L_CornerRadius2
    { 
      get { return (CornerRadius)GetValue(L_CornerRadius2Property); }
      set 
      { 
        SetValue(L_CornerRadius2Property, value); 
        // Each child's L_CornerRadius1 setter then loops over its own children, so one level-2 set
        // reaches two generations: the children store it at level 1 and the grandchildren at level
        // 0.
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_CornerRadius1 = value;
        }
      }
    }
    /// <summary>
    /// Level 3 is the deepest one kept: a child's L_CornerRadius2 gets it, and it reaches a
    /// grandchild as L_CornerRadius1 and a great-grandchild as L_CornerRadius. Nothing from it
    /// reaches any level below that.
    /// </summary>
    public static readonly DependencyProperty L_CornerRadius3Property = DependencyProperty.Register("L_CornerRadius3", typeof(CornerRadius), typeof(PTBUserControl), new FrameworkPropertyMetadata(new CornerRadius(0)));
    public CornerRadius L_CornerRadius3
    { 
      get { return (CornerRadius)GetValue(L_CornerRadius3Property); }
      set 
      { 
        SetValue(L_CornerRadius3Property, value); 
        // The loop makes one setter call per descendant down three generations: with 4 children,
        // each having 4 children, each having 4 more, one set makes 4 + 16 + 64 = 84 assignments
        // below this control.
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_CornerRadius2 = value;
        }
      }
    }
    #endregion
    #region ___________ L_MARGIN ___________
    /// <summary>
    /// Same four-level pattern for the margin; level 0 is plain and pushes nothing.
    /// </summary>
    public static readonly DependencyProperty L_MarginProperty = DependencyProperty.Register("L_Margin", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Margin
    { 
      get { return (Thickness)GetValue(L_MarginProperty); }
      set { SetValue(L_MarginProperty, value); }
    }
    /// <summary>
    /// Same shifting scheme as the corner radius: L_Margin1 here becomes L_Margin on each direct
    /// child.
    /// </summary>
    public static readonly DependencyProperty L_Margin1Property = DependencyProperty.Register("L_Margin1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Margin1
    { 
      get { return (Thickness)GetValue(L_Margin1Property); }
      set 
      { 
        SetValue(L_Margin1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          // A child with no children of its own only stores the value; the recursion ends at a
          // leaf or at level 0, whichever comes first.
          this.P_Items[i].L_Margin = value;
        }
      }
    }
    public static readonly DependencyProperty L_Margin2Property = DependencyProperty.Register("L_Margin2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Margin2
    { 
      get { return (Thickness)GetValue(L_Margin2Property); }
      set 
      { 
        SetValue(L_Margin2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_Margin1 = value;
        }
      }
    }
    /// <summary>
    /// No level above 3 exists, so a parent sets margins at most three generations down; a fourth
    /// generation gets its margin only from its own parent's L_Margin1 or from a direct set.
    /// </summary>
    public static readonly DependencyProperty L_Margin3Property = DependencyProperty.Register("L_Margin3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Margin3
    { 
      get { return (Thickness)GetValue(L_Margin3Property); }
      set 
      { 
        SetValue(L_Margin3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_Margin2 = value;
        }
      }
    }
    #endregion
    #region ___________ L_PADDING ___________
    /// <summary>
    /// Padding follows the margin scheme exactly, with zero as the default on each level;
    /// PDV_LayoutInit resets only level 0 on a root.
    /// </summary>
    public static readonly DependencyProperty L_PaddingProperty = DependencyProperty.Register("L_Padding", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Padding
    { 
      get { return (Thickness)GetValue(L_PaddingProperty); }
      set { SetValue(L_PaddingProperty, value); }
    }
    /// <summary>
    /// Same shifting scheme: L_Padding1 here becomes L_Padding on each direct child.
    /// </summary>
    public static readonly DependencyProperty L_Padding1Property = DependencyProperty.Register("L_Padding1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Padding1
    { 
      get { return (Thickness)GetValue(L_Padding1Property); }
      set 
      { 
        SetValue(L_Padding1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_Padding = value;
        }
      }
    }
    public static readonly DependencyProperty L_Padding2Property = DependencyProperty.Register("L_Padding2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Padding2
    { 
      get { return (Thickness)GetValue(L_Padding2Property); }
      set
      { 
        SetValue(L_Padding2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_Padding1 = value;
        }
      }
    }
    public static readonly DependencyProperty L_Padding3Property = DependencyProperty.Register("L_Padding3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(0)));
    public Thickness L_Padding3
    { 
      get { return (Thickness)GetValue(L_Padding3Property); }
      set 
      { 
        SetValue(L_Padding3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].L_Padding2 = value;
        }
      }
    }
    #endregion
    /// <summary>
    /// Hook for derived controls to map a layout name to another resource key; the base returns the
    /// name unchanged.
    /// </summary>
    public virtual string PDV_GetLayoutToApply(string layout)
    {
      // Receives the name already cut at the first comma and dot and upper-cased, and its result
      // is used as the resource key unchanged, so an override that returns other casing will not
      // match upper-case keys.
      return layout;
    }
    /// <summary>
    /// P_Layout holds the name for this level before the first comma and the names for the levels
    /// below after it. Anything after a dot in this level's part is dropped before the template
    /// lookup. For "CARD.BIG,TAB,ROW" this control looks up "CARD" and each child gets "TAB,ROW". A
    /// name with no comma is given unchanged to the children.
    /// </summary>
    public void PDV_LayoutLoad()
    {
      // Only this level's part is kept: "CARD.BIG,TAB,ROW" gives "CARD.BIG", while a name with no
      // comma, such as "ROW", is used whole.
      string layout = this.P_Layout.IndexOf(",") >= 0 ? PTBTools.ExtractBefore(this.P_Layout, ",") : this.P_Layout;
      // Strips the variant after the first dot only for this control's own lookup: "CARD.BIG"
      // becomes "CARD". Dotted names further on still travel to the children inside their part of
      // the string, and each level strips its own.
      layout = layout.IndexOf(".") >= 0 ? PTBTools.ExtractBefore(layout, ".") : layout;
      // "DUMMY" keeps the current template, but the rest of the layout is still passed down to the
      // children.
      if (layout != "DUMMY")
      {
        // The key is upper-cased, so template resources must be keyed in upper case.
        object template = this.Resources[PDV_GetLayoutToApply(layout.ToUpper())];
        // The lookup uses this control's own Resources, which include its merged dictionaries but
        // not the resources of parents or the application, so the templates must be reachable from
        // this dictionary. A resource under that key that is not a ControlTemplate makes the cast
        // below throw.
        if (template != null)
        {
          // Assigning a template rebuilds the visual tree on the next template application, so a
          // background button found before this point is replaced; that is why the selection is
          // pushed again further down.
          this.Template = (ControlTemplate)template;
        }
        else
        {
          // A missing template leaves the current one in place; the message box is skipped when
          // P_IgnoreIncorrectLayout is true.
          if (!P_IgnoreIncorrectLayout)
          {
            // The text names the stripped layout, the control's runtime type and the full P_Layout
            // string. The call blocks until the box is closed, and each control that misses shows
            // its own box, so a wrong name in a large tree can show many in a row.
            MessageBox.Show("Layout " + layout + " introuvable pour le type " + this.GetType().ToString() + " ! " + this.P_Layout);
          }
        }
      }
      // Setting the children's layout runs their own PDV_LayoutLoad, so the whole subtree is
      // reloaded again, one level down each time.
      layout = this.P_Layout.IndexOf(",") >= 0 ? PTBTools.ExtractAfter(this.P_Layout, ",") : this.P_Layout;
      // Trace with "CARD,TAB,ROW": children get "TAB,ROW", grandchildren "ROW", and
      // great-grandchildren also get "ROW", since a part with no comma is passed whole; the last
      // name therefore repeats at every deeper level.
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        // Each child reloads even when its layout text is unchanged, through the setter's
        // same-value branch, and runs its own PDV_LayoutInit before this control's init has run.
        this.P_Items[i].P_Layout = layout;
      }
      // Reapplying the template can rebuild the background button and lose its selected look, so
      // the selection is pushed again now and once more after loading.
      if (this.P_Selected)
      {
        // Forces measure and arrange now, which applies the new template so that FindChild in the
        // P_Selected setter below can find the rebuilt button.
        this.UpdateLayout();
        // Added on each reload of a selected control, alongside any added by PDV_SelectMe; each
        // Loaded run removes one, so several may queue up.
        this.Loaded += new RoutedEventHandler(FinalizeForcedSelection);
        this.P_Selected = true;
      }
    }
    /// <summary>
    /// A root control resets its level-0 values to plain defaults. A child copies its parent's
    /// levels 1 to 3 into its own levels 0 to 2. L_FlowDirection is reset only on the root and is
    /// not passed down here.
    /// </summary>
    public virtual void PDV_LayoutInit()
    {
      // A root has no levels to copy, so it falls back to fixed values for level 0 only. Its
      // levels 1 to 3 keep whatever was set on it, and they still reach the children when those
      // children run their own init.
      if (this.P_ParentBox == null)
      {
        this.L_FlowDirection = FlowDirection.LeftToRight;
        this.L_CornerRadius = new CornerRadius(0);
        this.L_Margin = new Thickness(0);
        this.L_Padding = new Thickness(0);
      }
      else
      {
        // Order matters: every one of these setters also pushes into this control's own children,
        // so copying level 1 first and level 2 last fills the subtree from the top down.
        this.L_CornerRadius = this.P_ParentBox.L_CornerRadius1;
        // This child's L_CornerRadius3 is never copied, so it keeps its default or directly set
        // value, which is what its own children take as their level 2 when they run their init.
        this.L_CornerRadius1 = this.P_ParentBox.L_CornerRadius2;
        this.L_CornerRadius2 = this.P_ParentBox.L_CornerRadius3;
        // Trace: parent L_Margin1 = 5, L_Margin2 = 3, L_Margin3 = 1. This child stores L_Margin =
        // 5, then L_Margin1 = 3, which also sets each grandchild's L_Margin to 3, then L_Margin2 =
        // 1, which sets each grandchild's L_Margin1 and each great-grandchild's L_Margin to 1.
        this.L_Margin = this.P_ParentBox.L_Margin1;
        this.L_Margin1 = this.P_ParentBox.L_Margin2;
        this.L_Margin2 = this.P_ParentBox.L_Margin3;
        this.L_Padding = this.P_ParentBox.L_Padding1;
        this.L_Padding1 = this.P_ParentBox.L_Padding2;
        this.L_Padding2 = this.P_ParentBox.L_Padding3;
      }
    }
    #endregion
    #region __________________ T BACKGROUND __________________
    #region ___________ T_BACKGROUND ___________
    /// <summary>
    /// Each brush level starts from the system control brush; the Thickness levels below start at
    /// 1.
    /// </summary>
    public static readonly DependencyProperty T_BackgroundProperty = DependencyProperty.Register("T_Background", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    /// <summary>
    /// Level 0 of the background. A child that never received a value from its parent keeps the
    /// system control brush rather than no brush, since that is the default of every level.
    /// </summary>
    public Brush T_Background
    { 
      get { return (Brush)GetValue(T_BackgroundProperty); }
      set { SetValue(T_BackgroundProperty, value); }
    }
    /// <summary>
    /// Same shifting scheme as the layout values: T_Background1 here becomes T_Background on each
    /// direct child.
    /// </summary>
    public static readonly DependencyProperty T_Background1Property = DependencyProperty.Register("T_Background1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_Background1
    { 
      get { return (Brush)GetValue(T_Background1Property); }
      set 
      { 
        SetValue(T_Background1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_Background = value;
        }
      }
    }
    public static readonly DependencyProperty T_Background2Property = DependencyProperty.Register("T_Background2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_Background2
    { 
      get { return (Brush)GetValue(T_Background2Property); }
      set 
      { 
        SetValue(T_Background2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_Background1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_Background3Property = DependencyProperty.Register("T_Background3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_Background3
    { 
      get { return (Brush)GetValue(T_Background3Property); }
      set 
      { 
        SetValue(T_Background3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_Background2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BACKGROUNDISOVER ___________
    /// <summary>
    /// The IsOver, IsPressed, IsDisabled, IsSelected and IsChecked groups repeat the background
    /// scheme, one group per button state; this class only stores and cascades them and nothing
    /// here chooses between them.
    /// </summary>
    public static readonly DependencyProperty T_BackgroundIsOverProperty = DependencyProperty.Register("T_BackgroundIsOver", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsOver
    { 
      get { return (Brush)GetValue(T_BackgroundIsOverProperty); }
      set { SetValue(T_BackgroundIsOverProperty, value); }
    }
    public static readonly DependencyProperty T_BackgroundIsOver1Property = DependencyProperty.Register("T_BackgroundIsOver1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsOver1
    { 
      get { return (Brush)GetValue(T_BackgroundIsOver1Property); }
      set 
      { 
        SetValue(T_BackgroundIsOver1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsOver = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsOver2Property = DependencyProperty.Register("T_BackgroundIsOver2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsOver2
    { 
      get { return (Brush)GetValue(T_BackgroundIsOver2Property); }
      set 
      { 
        SetValue(T_BackgroundIsOver2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsOver1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsOver3Property = DependencyProperty.Register("T_BackgroundIsOver3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsOver3
    { 
      get { return (Brush)GetValue(T_BackgroundIsOver3Property); }
      set 
      { 
        SetValue(T_BackgroundIsOver3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsOver2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BACKGROUNDISPRESSED ___________
    /// <summary>
    /// Pressed-state brushes, stored and passed down exactly like the plain background levels.
    /// </summary>
    public static readonly DependencyProperty T_BackgroundIsPressedProperty = DependencyProperty.Register("T_BackgroundIsPressed", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsPressed
    { 
      get { return (Brush)GetValue(T_BackgroundIsPressedProperty); }
      set { SetValue(T_BackgroundIsPressedProperty, value); }
    }
    public static readonly DependencyProperty T_BackgroundIsPressed1Property = DependencyProperty.Register("T_BackgroundIsPressed1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsPressed1
    { 
      get { return (Brush)GetValue(T_BackgroundIsPressed1Property); }
      set 
      { 
        SetValue(T_BackgroundIsPressed1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsPressed = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsPressed2Property = DependencyProperty.Register("T_BackgroundIsPressed2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsPressed2
    { 
      get { return (Brush)GetValue(T_BackgroundIsPressed2Property); }
      set 
      { 
        SetValue(T_BackgroundIsPressed2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsPressed1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsPressed3Property = DependencyProperty.Register("T_BackgroundIsPressed3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsPressed3
    { 
      get { return (Brush)GetValue(T_BackgroundIsPressed3Property); }
      set 
      { 
        SetValue(T_BackgroundIsPressed3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsPressed2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BACKGROUNDISDISABLED ___________
    public static readonly DependencyProperty T_BackgroundIsDisabledProperty = DependencyProperty.Register("T_BackgroundIsDisabled", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsDisabled
    { 
      get { return (Brush)GetValue(T_BackgroundIsDisabledProperty); }
      set { SetValue(T_BackgroundIsDisabledProperty, value); }
    }
    public static readonly DependencyProperty T_BackgroundIsDisabled1Property = DependencyProperty.Register("T_BackgroundIsDisabled1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsDisabled1
    { 
      get { return (Brush)GetValue(T_BackgroundIsDisabled1Property); }
      set 
      { 
        SetValue(T_BackgroundIsDisabled1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsDisabled = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsDisabled2Property = DependencyProperty.Register("T_BackgroundIsDisabled2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsDisabled2
    { 
      get { return (Brush)GetValue(T_BackgroundIsDisabled2Property); }
      set 
      { 
        SetValue(T_BackgroundIsDisabled2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsDisabled1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsDisabled3Property = DependencyProperty.Register("T_BackgroundIsDisabled3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsDisabled3
    { 
      get { return (Brush)GetValue(T_BackgroundIsDisabled3Property); }
      set 
      { 
        SetValue(T_BackgroundIsDisabled3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsDisabled2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BACKGROUNDISSELECTED ___________
    public static readonly DependencyProperty T_BackgroundIsSelectedProperty = DependencyProperty.Register("T_BackgroundIsSelected", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsSelected
    { 
      get { return (Brush)GetValue(T_BackgroundIsSelectedProperty); }
      set { SetValue(T_BackgroundIsSelectedProperty, value); }
    }
    public static readonly DependencyProperty T_BackgroundIsSelected1Property = DependencyProperty.Register("T_BackgroundIsSelected1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsSelected1
    { 
      get { return (Brush)GetValue(T_BackgroundIsSelected1Property); }
      set 
      { 
        SetValue(T_BackgroundIsSelected1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsSelected = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsSelected2Property = DependencyProperty.Register("T_BackgroundIsSelected2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsSelected2
    { 
      get { return (Brush)GetValue(T_BackgroundIsSelected2Property); }
      set 
      { 
        SetValue(T_BackgroundIsSelected2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsSelected1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsSelected3Property = DependencyProperty.Register("T_BackgroundIsSelected3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsSelected3
    { 
      get { return (Brush)GetValue(T_BackgroundIsSelected3Property); }
      set 
      { 
        SetValue(T_BackgroundIsSelected3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsSelected2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BACKGROUNDISCHECKED ___________
    /// <summary>
    /// The root reset in PDV_ThemeInit leaves IsChecked alone, so a root keeps the system brush
    /// default here unless it is set; children still copy it from their parent.
    /// </summary>
    public static readonly DependencyProperty T_BackgroundIsCheckedProperty = DependencyProperty.Register("T_BackgroundIsChecked", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsChecked
    { 
      get { return (Brush)GetValue(T_BackgroundIsCheckedProperty); }
      set { SetValue(T_BackgroundIsCheckedProperty, value); }
    }
    public static readonly DependencyProperty T_BackgroundIsChecked1Property = DependencyProperty.Register("T_BackgroundIsChecked1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsChecked1
    { 
      get { return (Brush)GetValue(T_BackgroundIsChecked1Property); }
      set 
      { 
        SetValue(T_BackgroundIsChecked1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsChecked = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsChecked2Property = DependencyProperty.Register("T_BackgroundIsChecked2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsChecked2
    { 
      get { return (Brush)GetValue(T_BackgroundIsChecked2Property); }
      set 
      { 
        SetValue(T_BackgroundIsChecked2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsChecked1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BackgroundIsChecked3Property = DependencyProperty.Register("T_BackgroundIsChecked3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BackgroundIsChecked3
    { 
      get { return (Brush)GetValue(T_BackgroundIsChecked3Property); }
      set 
      { 
        SetValue(T_BackgroundIsChecked3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BackgroundIsChecked2 = value;
        }
      }
    }
    #endregion
    #endregion
    #region __________________ T BORDERCOLOR __________________
    #region ___________ T_BORDERCOLOR ___________
    /// <summary>
    /// Border colours cascade like the backgrounds, one group per button state, with the same
    /// system brush defaults on every level.
    /// </summary>
    public static readonly DependencyProperty T_BorderColorProperty = DependencyProperty.Register("T_BorderColor", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColor
    { 
      get { return (Brush)GetValue(T_BorderColorProperty); }
      set { SetValue(T_BorderColorProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColor1Property = DependencyProperty.Register("T_BorderColor1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColor1
    { 
      get { return (Brush)GetValue(T_BorderColor1Property); }
      set 
      { 
        SetValue(T_BorderColor1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColor = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColor2Property = DependencyProperty.Register("T_BorderColor2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColor2
    { 
      get { return (Brush)GetValue(T_BorderColor2Property); }
      set 
      { 
        SetValue(T_BorderColor2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColor1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColor3Property = DependencyProperty.Register("T_BorderColor3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColor3
    { 
      get { return (Brush)GetValue(T_BorderColor3Property); }
      set 
      { 
        SetValue(T_BorderColor3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColor2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERCOLORISOVER ___________
    public static readonly DependencyProperty T_BorderColorIsOverProperty = DependencyProperty.Register("T_BorderColorIsOver", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsOver
    { 
      get { return (Brush)GetValue(T_BorderColorIsOverProperty); }
      set { SetValue(T_BorderColorIsOverProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColorIsOver1Property = DependencyProperty.Register("T_BorderColorIsOver1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsOver1
    { 
      get { return (Brush)GetValue(T_BorderColorIsOver1Property); }
      set 
      { 
        SetValue(T_BorderColorIsOver1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsOver = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsOver2Property = DependencyProperty.Register("T_BorderColorIsOver2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsOver2
    { 
      get { return (Brush)GetValue(T_BorderColorIsOver2Property); }
      set 
      { 
        SetValue(T_BorderColorIsOver2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsOver1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsOver3Property = DependencyProperty.Register("T_BorderColorIsOver3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsOver3
    { 
      get { return (Brush)GetValue(T_BorderColorIsOver3Property); }
      set 
      { 
        SetValue(T_BorderColorIsOver3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsOver2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERCOLORISPRESSED ___________
    public static readonly DependencyProperty T_BorderColorIsPressedProperty = DependencyProperty.Register("T_BorderColorIsPressed", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsPressed
    { 
      get { return (Brush)GetValue(T_BorderColorIsPressedProperty); }
      set { SetValue(T_BorderColorIsPressedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColorIsPressed1Property = DependencyProperty.Register("T_BorderColorIsPressed1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsPressed1
    { 
      get { return (Brush)GetValue(T_BorderColorIsPressed1Property); }
      set 
      { 
        SetValue(T_BorderColorIsPressed1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsPressed = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsPressed2Property = DependencyProperty.Register("T_BorderColorIsPressed2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsPressed2
    { 
      get { return (Brush)GetValue(T_BorderColorIsPressed2Property); }
      set 
      { 
        SetValue(T_BorderColorIsPressed2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsPressed1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsPressed3Property = DependencyProperty.Register("T_BorderColorIsPressed3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsPressed3
    { 
      get { return (Brush)GetValue(T_BorderColorIsPressed3Property); }
      set 
      { 
        SetValue(T_BorderColorIsPressed3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsPressed2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERCOLORISDISABLED ___________
    public static readonly DependencyProperty T_BorderColorIsDisabledProperty = DependencyProperty.Register("T_BorderColorIsDisabled", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsDisabled
    { 
      get { return (Brush)GetValue(T_BorderColorIsDisabledProperty); }
      set { SetValue(T_BorderColorIsDisabledProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColorIsDisabled1Property = DependencyProperty.Register("T_BorderColorIsDisabled1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsDisabled1
    { 
      get { return (Brush)GetValue(T_BorderColorIsDisabled1Property); }
      set 
      { 
        SetValue(T_BorderColorIsDisabled1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsDisabled = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsDisabled2Property = DependencyProperty.Register("T_BorderColorIsDisabled2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsDisabled2
    { 
      get { return (Brush)GetValue(T_BorderColorIsDisabled2Property); }
      set 
      { 
        SetValue(T_BorderColorIsDisabled2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsDisabled1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsDisabled3Property = DependencyProperty.Register("T_BorderColorIsDisabled3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsDisabled3
    { 
      get { return (Brush)GetValue(T_BorderColorIsDisabled3Property); }
      set 
      { 
        SetValue(T_BorderColorIsDisabled3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsDisabled2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERCOLORISSELECTED ___________
    public static readonly DependencyProperty T_BorderColorIsSelectedProperty = DependencyProperty.Register("T_BorderColorIsSelected", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsSelected
    { 
      get { return (Brush)GetValue(T_BorderColorIsSelectedProperty); }
      set { SetValue(T_BorderColorIsSelectedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColorIsSelected1Property = DependencyProperty.Register("T_BorderColorIsSelected1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsSelected1
    { 
      get { return (Brush)GetValue(T_BorderColorIsSelected1Property); }
      set 
      { 
        SetValue(T_BorderColorIsSelected1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsSelected = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsSelected2Property = DependencyProperty.Register("T_BorderColorIsSelected2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsSelected2
    { 
      get { return (Brush)GetValue(T_BorderColorIsSelected2Property); }
      set 
      { 
        SetValue(T_BorderColorIsSelected2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsSelected1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsSelected3Property = DependencyProperty.Register("T_BorderColorIsSelected3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsSelected3
    { 
      get { return (Brush)GetValue(T_BorderColorIsSelected3Property); }
      set 
      { 
        SetValue(T_BorderColorIsSelected3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsSelected2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERCOLORISCHECKED ___________
    public static readonly DependencyProperty T_BorderColorIsCheckedProperty = DependencyProperty.Register("T_BorderColorIsChecked", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsChecked
    { 
      get { return (Brush)GetValue(T_BorderColorIsCheckedProperty); }
      set { SetValue(T_BorderColorIsCheckedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderColorIsChecked1Property = DependencyProperty.Register("T_BorderColorIsChecked1", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsChecked1
    { 
      get { return (Brush)GetValue(T_BorderColorIsChecked1Property); }
      set 
      { 
        SetValue(T_BorderColorIsChecked1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsChecked = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsChecked2Property = DependencyProperty.Register("T_BorderColorIsChecked2", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsChecked2
    { 
      get { return (Brush)GetValue(T_BorderColorIsChecked2Property); }
      set 
      { 
        SetValue(T_BorderColorIsChecked2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsChecked1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderColorIsChecked3Property = DependencyProperty.Register("T_BorderColorIsChecked3", typeof(Brush), typeof(PTBUserControl), new FrameworkPropertyMetadata(SystemColors.ControlBrush));
    public Brush T_BorderColorIsChecked3
    { 
      get { return (Brush)GetValue(T_BorderColorIsChecked3Property); }
      set 
      { 
        SetValue(T_BorderColorIsChecked3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderColorIsChecked2 = value;
        }
      }
    }
    #endregion
    #endregion
    #region __________________ T BORDERTHICKNESS __________________
    #region ___________ T_BORDERTHICKNESS ___________
    /// <summary>
    /// Thickness levels default to 1, but PDV_ThemeInit sets level 0 to 0 on a root for each state
    /// group except IsChecked, so a root keeps 1 only in T_BorderThicknessIsChecked unless it is
    /// set.
    /// </summary>
    public static readonly DependencyProperty T_BorderThicknessProperty = DependencyProperty.Register("T_BorderThickness", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThickness
    { 
      get { return (Thickness)GetValue(T_BorderThicknessProperty); }
      set { SetValue(T_BorderThicknessProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThickness1Property = DependencyProperty.Register("T_BorderThickness1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThickness1
    { 
      get { return (Thickness)GetValue(T_BorderThickness1Property); }
      set 
      { 
        SetValue(T_BorderThickness1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThickness = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThickness2Property = DependencyProperty.Register("T_BorderThickness2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThickness2
    { 
      get { return (Thickness)GetValue(T_BorderThickness2Property); }
      set
      { 
        SetValue(T_BorderThickness2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThickness1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThickness3Property = DependencyProperty.Register("T_BorderThickness3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    /// <summary>
    /// As in the other groups, level 3 reaches three generations down and no further.
    /// </summary>
    public Thickness T_BorderThickness3
    { 
      get { return (Thickness)GetValue(T_BorderThickness3Property); }
      set 
      { 
        SetValue(T_BorderThickness3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThickness2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERTHICKNESSISOVER ___________
    public static readonly DependencyProperty T_BorderThicknessIsOverProperty = DependencyProperty.Register("T_BorderThicknessIsOver", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsOver
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsOverProperty); }
      set { SetValue(T_BorderThicknessIsOverProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThicknessIsOver1Property = DependencyProperty.Register("T_BorderThicknessIsOver1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsOver1
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsOver1Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsOver1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsOver = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsOver2Property = DependencyProperty.Register("T_BorderThicknessIsOver2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsOver2
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsOver2Property); }
      set
      { 
        SetValue(T_BorderThicknessIsOver2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsOver1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsOver3Property = DependencyProperty.Register("T_BorderThicknessIsOver3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsOver3
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsOver3Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsOver3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsOver2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERTHICKNESSISPRESSED ___________
    public static readonly DependencyProperty T_BorderThicknessIsPressedProperty = DependencyProperty.Register("T_BorderThicknessIsPressed", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsPressed
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsPressedProperty); }
      set { SetValue(T_BorderThicknessIsPressedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThicknessIsPressed1Property = DependencyProperty.Register("T_BorderThicknessIsPressed1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsPressed1
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsPressed1Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsPressed1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsPressed = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsPressed2Property = DependencyProperty.Register("T_BorderThicknessIsPressed2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsPressed2
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsPressed2Property); }
      set
      { 
        SetValue(T_BorderThicknessIsPressed2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsPressed1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsPressed3Property = DependencyProperty.Register("T_BorderThicknessIsPressed3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsPressed3
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsPressed3Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsPressed3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsPressed2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERTHICKNESSISDISABLED ___________
    public static readonly DependencyProperty T_BorderThicknessIsDisabledProperty = DependencyProperty.Register("T_BorderThicknessIsDisabled", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsDisabled
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsDisabledProperty); }
      set { SetValue(T_BorderThicknessIsDisabledProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThicknessIsDisabled1Property = DependencyProperty.Register("T_BorderThicknessIsDisabled1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsDisabled1
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsDisabled1Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsDisabled1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsDisabled = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsDisabled2Property = DependencyProperty.Register("T_BorderThicknessIsDisabled2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsDisabled2
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsDisabled2Property); }
      set
      { 
        SetValue(T_BorderThicknessIsDisabled2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsDisabled1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsDisabled3Property = DependencyProperty.Register("T_BorderThicknessIsDisabled3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsDisabled3
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsDisabled3Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsDisabled3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsDisabled2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERTHICKNESSISSELECTED ___________
    public static readonly DependencyProperty T_BorderThicknessIsSelectedProperty = DependencyProperty.Register("T_BorderThicknessIsSelected", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsSelected
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsSelectedProperty); }
      set { SetValue(T_BorderThicknessIsSelectedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThicknessIsSelected1Property = DependencyProperty.Register("T_BorderThicknessIsSelected1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsSelected1
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsSelected1Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsSelected1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsSelected = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsSelected2Property = DependencyProperty.Register("T_BorderThicknessIsSelected2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsSelected2
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsSelected2Property); }
      set
      { 
        SetValue(T_BorderThicknessIsSelected2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsSelected1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsSelected3Property = DependencyProperty.Register("T_BorderThicknessIsSelected3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsSelected3
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsSelected3Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsSelected3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsSelected2 = value;
        }
      }
    }
    #endregion
    #region ___________ T_BORDERTHICKNESSISCHECKED ___________
    public static readonly DependencyProperty T_BorderThicknessIsCheckedProperty = DependencyProperty.Register("T_BorderThicknessIsChecked", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsChecked
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsCheckedProperty); }
      set { SetValue(T_BorderThicknessIsCheckedProperty, value); }
    }
    public static readonly DependencyProperty T_BorderThicknessIsChecked1Property = DependencyProperty.Register("T_BorderThicknessIsChecked1", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsChecked1
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsChecked1Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsChecked1Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsChecked = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsChecked2Property = DependencyProperty.Register("T_BorderThicknessIsChecked2", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsChecked2
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsChecked2Property); }
      set
      { 
        SetValue(T_BorderThicknessIsChecked2Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsChecked1 = value;
        }
      }
    }
    public static readonly DependencyProperty T_BorderThicknessIsChecked3Property = DependencyProperty.Register("T_BorderThicknessIsChecked3", typeof(Thickness), typeof(PTBUserControl), new FrameworkPropertyMetadata(new Thickness(1)));
    public Thickness T_BorderThicknessIsChecked3
    { 
      get { return (Thickness)GetValue(T_BorderThicknessIsChecked3Property); }
      set 
      { 
        SetValue(T_BorderThicknessIsChecked3Property, value); 
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          this.P_Items[i].T_BorderThicknessIsChecked2 = value;
        }
      }
    }
    #endregion
    #endregion
    /// <summary>
    /// The root resets its level-0 state brushes to "[control]" and its borders to 0; it leaves the
    /// IsChecked values and the numbered levels as they are. A child copies its parent's levels 1
    /// to 3 into its own levels 0 to 2, including IsChecked.
    /// </summary>
    public virtual void PDV_ThemeInit()
    {
      // Only level 0 of each group is reset, and level-0 setters push nothing, so a root's reset
      // changes the root alone; its numbered levels keep their values for the children's own init.
      if (this.P_ParentBox == null)
      {
        // Each assignment converts "[control]" afresh through PTBConverter.StringToBrush, the same
        // converter PDV_SetProperty uses, so a host can send the same text by name.
        this.T_Background = PTBConverter.StringToBrush("[control]");
        this.T_BackgroundIsOver = PTBConverter.StringToBrush("[control]");
        this.T_BackgroundIsPressed = PTBConverter.StringToBrush("[control]");
        this.T_BackgroundIsDisabled = PTBConverter.StringToBrush("[control]");
        this.T_BackgroundIsSelected = PTBConverter.StringToBrush("[control]");
        this.T_BorderColor = PTBConverter.StringToBrush("[control]");
        this.T_BorderColorIsOver = PTBConverter.StringToBrush("[control]");
        this.T_BorderColorIsPressed = PTBConverter.StringToBrush("[control]");
        this.T_BorderColorIsDisabled = PTBConverter.StringToBrush("[control]");
        this.T_BorderColorIsSelected = PTBConverter.StringToBrush("[control]");
        // Zero here overrides the default of 1 for the root's own borders.
        this.T_BorderThickness = new Thickness(0);
        this.T_BorderThicknessIsOver = new Thickness(0);
        this.T_BorderThicknessIsPressed = new Thickness(0);
        this.T_BorderThicknessIsDisabled = new Thickness(0);
        this.T_BorderThicknessIsSelected = new Thickness(0);
      }
      else
      {
        // Every assignment here also pushes into this control's own children, so the subtree
        // receives the values as they are copied.
        this.T_Background = this.P_ParentBox.T_Background1;
        // Trace: parent T_Background1 = red and T_Background2 = blue. The child stores red as its
        // own background, then blue at level 1, which its setter also writes into each
        // grandchild's T_Background.
        this.T_Background1 = this.P_ParentBox.T_Background2;
        this.T_Background2 = this.P_ParentBox.T_Background3;
        this.T_BackgroundIsOver = this.P_ParentBox.T_BackgroundIsOver1;
        this.T_BackgroundIsOver1 = this.P_ParentBox.T_BackgroundIsOver2;
        this.T_BackgroundIsOver2 = this.P_ParentBox.T_BackgroundIsOver3;
        this.T_BackgroundIsPressed = this.P_ParentBox.T_BackgroundIsPressed1;
        this.T_BackgroundIsPressed1 = this.P_ParentBox.T_BackgroundIsPressed2;
        this.T_BackgroundIsPressed2 = this.P_ParentBox.T_BackgroundIsPressed3;
        this.T_BackgroundIsDisabled = this.P_ParentBox.T_BackgroundIsDisabled1;
        this.T_BackgroundIsDisabled1 = this.P_ParentBox.T_BackgroundIsDisabled2;
        this.T_BackgroundIsDisabled2 = this.P_ParentBox.T_BackgroundIsDisabled3;
        this.T_BackgroundIsSelected = this.P_ParentBox.T_BackgroundIsSelected1;
        this.T_BackgroundIsSelected1 = this.P_ParentBox.T_BackgroundIsSelected2;
        this.T_BackgroundIsSelected2 = this.P_ParentBox.T_BackgroundIsSelected3;
        // Unlike the root branch, the child branch does copy the IsChecked levels, so a root's
        // IsChecked1 to IsChecked3 still reach its descendants through their init.
        this.T_BackgroundIsChecked = this.P_ParentBox.T_BackgroundIsChecked1;
        this.T_BackgroundIsChecked1 = this.P_ParentBox.T_BackgroundIsChecked2;
        this.T_BackgroundIsChecked2 = this.P_ParentBox.T_BackgroundIsChecked3;
        this.T_BorderColor = this.P_ParentBox.T_BorderColor1;
        this.T_BorderColor1 = this.P_ParentBox.T_BorderColor2;
        this.T_BorderColor2 = this.P_ParentBox.T_BorderColor3;
        this.T_BorderColorIsOver = this.P_ParentBox.T_BorderColorIsOver1;
        this.T_BorderColorIsOver1 = this.P_ParentBox.T_BorderColorIsOver2;
        this.T_BorderColorIsOver2 = this.P_ParentBox.T_BorderColorIsOver3;
        this.T_BorderColorIsPressed = this.P_ParentBox.T_BorderColorIsPressed1;
        this.T_BorderColorIsPressed1 = this.P_ParentBox.T_BorderColorIsPressed2;
        this.T_BorderColorIsPressed2 = this.P_ParentBox.T_BorderColorIsPressed3;
        this.T_BorderColorIsDisabled = this.P_ParentBox.T_BorderColorIsDisabled1;
        this.T_BorderColorIsDisabled1 = this.P_ParentBox.T_BorderColorIsDisabled2;
        this.T_BorderColorIsDisabled2 = this.P_ParentBox.T_BorderColorIsDisabled3;
        this.T_BorderColorIsSelected = this.P_ParentBox.T_BorderColorIsSelected1;
        this.T_BorderColorIsSelected1 = this.P_ParentBox.T_BorderColorIsSelected2;
        this.T_BorderColorIsSelected2 = this.P_ParentBox.T_BorderColorIsSelected3;
        this.T_BorderColorIsChecked = this.P_ParentBox.T_BorderColorIsChecked1;
        this.T_BorderColorIsChecked1 = this.P_ParentBox.T_BorderColorIsChecked2;
        this.T_BorderColorIsChecked2 = this.P_ParentBox.T_BorderColorIsChecked3;
        // Thickness is a struct, so each child stores its own copy of the parent's value.
        this.T_BorderThickness = this.P_ParentBox.T_BorderThickness1;
        this.T_BorderThickness1 = this.P_ParentBox.T_BorderThickness2;
        this.T_BorderThickness2 = this.P_ParentBox.T_BorderThickness3;
        this.T_BorderThicknessIsOver = this.P_ParentBox.T_BorderThicknessIsOver1;
        this.T_BorderThicknessIsOver1 = this.P_ParentBox.T_BorderThicknessIsOver2;
        this.T_BorderThicknessIsOver2 = this.P_ParentBox.T_BorderThicknessIsOver3;
        this.T_BorderThicknessIsPressed = this.P_ParentBox.T_BorderThicknessIsPressed1;
        this.T_BorderThicknessIsPressed1 = this.P_ParentBox.T_BorderThicknessIsPressed2;
        this.T_BorderThicknessIsPressed2 = this.P_ParentBox.T_BorderThicknessIsPressed3;
        this.T_BorderThicknessIsDisabled = this.P_ParentBox.T_BorderThicknessIsDisabled1;
        this.T_BorderThicknessIsDisabled1 = this.P_ParentBox.T_BorderThicknessIsDisabled2;
        this.T_BorderThicknessIsDisabled2 = this.P_ParentBox.T_BorderThicknessIsDisabled3;
        this.T_BorderThicknessIsSelected = this.P_ParentBox.T_BorderThicknessIsSelected1;
        this.T_BorderThicknessIsSelected1 = this.P_ParentBox.T_BorderThicknessIsSelected2;
        this.T_BorderThicknessIsSelected2 = this.P_ParentBox.T_BorderThicknessIsSelected3;
        this.T_BorderThicknessIsChecked = this.P_ParentBox.T_BorderThicknessIsChecked1;
        this.T_BorderThicknessIsChecked1 = this.P_ParentBox.T_BorderThicknessIsChecked2;
        this.T_BorderThicknessIsChecked2 = this.P_ParentBox.T_BorderThicknessIsChecked3;
      }
    }
    #region ___________ PDV_SETPROPERTY ___________
    /// <summary>
    /// Names are case-insensitive; an unknown name returns "" and so cannot be told apart from an
    /// empty tooltip.
    /// </summary>
    public virtual string PDV_GetProperty(string sProperty)
    {
      // A null name throws here. Lower-casing the whole name means "Background1", "BACKGROUND1"
      // and "background1" all read T_Background1.
      switch (sProperty.ToLower())
      {
        case "enabled":
          // PTBConverter supplies the text forms; each getter here pairs with the matching
          // StringTo conversion in PDV_SetProperty.
          return PTBConverter.BoolToString(this.P_Enabled);
        case "layout":
          return this.P_Layout;
        case "opacity":
          // Formatted with the current culture, the same culture that double.Parse reads when
          // "opacity" is set.
          return this.P_Opacity.ToString();
        case "tooltip":
          // A missing tooltip reads as "", matching PDV_SetProperty, where "" removes it.
          return P_Tooltip == null ? "" : P_Tooltip.MyText;
        case "theme":
          return this.P_Theme;
        case "visible":
          return PTBConverter.VisibilityToString(this.P_Visibility);
        case "cornerradius":
          // Each numbered level can be read back, so a host can check what a parent will hand down
          // before the children run their init.
          return PTBConverter.CornerRadiusToString(this.L_CornerRadius);
        case "cornerradius1":
          return PTBConverter.CornerRadiusToString(this.L_CornerRadius1);
        case "cornerradius2":
          return PTBConverter.CornerRadiusToString(this.L_CornerRadius2);
        case "cornerradius3":
          return PTBConverter.CornerRadiusToString(this.L_CornerRadius3);
        case "flowdirection":
          return PTBConverter.FlowDirectionToString(this.L_FlowDirection);
        case "margin":
          return PTBConverter.ThicknessToString(this.L_Margin);
        case "margin1":
          return PTBConverter.ThicknessToString(this.L_Margin1);
        case "margin2":
          return PTBConverter.ThicknessToString(this.L_Margin2);
        case "margin3":
          return PTBConverter.ThicknessToString(this.L_Margin3);
        case "padding":
          return PTBConverter.ThicknessToString(this.L_Padding);
        case "padding1":
          return PTBConverter.ThicknessToString(this.L_Padding1);
        case "padding2":
          return PTBConverter.ThicknessToString(this.L_Padding2);
        case "padding3":
          return PTBConverter.ThicknessToString(this.L_Padding3);
        case "background":
          return PTBConverter.BrushToString(this.T_Background);
        case "background1":
          return PTBConverter.BrushToString(this.T_Background1);
        case "background2":
          return PTBConverter.BrushToString(this.T_Background2);
        case "background3":
          return PTBConverter.BrushToString(this.T_Background3);
        case "backgroundisover":
          return PTBConverter.BrushToString(this.T_BackgroundIsOver);
        case "backgroundisover1":
          return PTBConverter.BrushToString(this.T_BackgroundIsOver1);
        case "backgroundisover2":
          return PTBConverter.BrushToString(this.T_BackgroundIsOver2);
        case "backgroundisover3":
          return PTBConverter.BrushToString(this.T_BackgroundIsOver3);
        case "backgroundispressed":
          return PTBConverter.BrushToString(this.T_BackgroundIsPressed);
        case "backgroundispressed1":
          return PTBConverter.BrushToString(this.T_BackgroundIsPressed1);
        case "backgroundispressed2":
          return PTBConverter.BrushToString(this.T_BackgroundIsPressed2);
        case "backgroundispressed3":
          return PTBConverter.BrushToString(this.T_BackgroundIsPressed3);
        case "backgroundisdisabled":
          return PTBConverter.BrushToString(this.T_BackgroundIsDisabled);
        case "backgroundisdisabled1":
          return PTBConverter.BrushToString(this.T_BackgroundIsDisabled1);
        case "backgroundisdisabled2":
          return PTBConverter.BrushToString(this.T_BackgroundIsDisabled2);
        case "backgroundisdisabled3":
          return PTBConverter.BrushToString(this.T_BackgroundIsDisabled3);
        case "backgroundisselected":
          return PTBConverter.BrushToString(this.T_BackgroundIsSelected);
        case "backgroundisselected1":
          return PTBConverter.BrushToString(this.T_BackgroundIsSelected1);
        case "backgroundisselected2":
          return PTBConverter.BrushToString(this.T_BackgroundIsSelected2);
        case "backgroundisselected3":
          return PTBConverter.BrushToString(this.T_BackgroundIsSelected3);
        case "backgroundischecked":
          return PTBConverter.BrushToString(this.T_BackgroundIsChecked);
        case "backgroundischecked1":
          return PTBConverter.BrushToString(this.T_BackgroundIsChecked1);
        case "backgroundischecked2":
          return PTBConverter.BrushToString(this.T_BackgroundIsChecked2);
        case "backgroundischecked3":
          return PTBConverter.BrushToString(this.T_BackgroundIsChecked3);
        case "bordercolor":
          return PTBConverter.BrushToString(this.T_BorderColor);
        case "bordercolor1":
          return PTBConverter.BrushToString(this.T_BorderColor1);
        case "bordercolor2":
          return PTBConverter.BrushToString(this.T_BorderColor2);
        case "bordercolor3":
          return PTBConverter.BrushToString(this.T_BorderColor3);
        case "bordercolorisover":
          return PTBConverter.BrushToString(this.T_BorderColorIsOver);
        case "bordercolorisover1":
          return PTBConverter.BrushToString(this.T_BorderColorIsOver1);
        case "bordercolorisover2":
          return PTBConverter.BrushToString(this.T_BorderColorIsOver2);
        case "bordercolorisover3":
          return PTBConverter.BrushToString(this.T_BorderColorIsOver3);
        case "bordercolorispressed":
          return PTBConverter.BrushToString(this.T_BorderColorIsPressed);
        case "bordercolorispressed1":
          return PTBConverter.BrushToString(this.T_BorderColorIsPressed1);
        case "bordercolorispressed2":
          return PTBConverter.BrushToString(this.T_BorderColorIsPressed2);
        case "bordercolorispressed3":
          return PTBConverter.BrushToString(this.T_BorderColorIsPressed3);
        case "bordercolorisdisabled":
          return PTBConverter.BrushToString(this.T_BorderColorIsDisabled);
        case "bordercolorisdisabled1":
          return PTBConverter.BrushToString(this.T_BorderColorIsDisabled1);
        case "bordercolorisdisabled2":
          return PTBConverter.BrushToString(this.T_BorderColorIsDisabled2);
        case "bordercolorisdisabled3":
          return PTBConverter.BrushToString(this.T_BorderColorIsDisabled3);
        case "bordercolorisselected":
          return PTBConverter.BrushToString(this.T_BorderColorIsSelected);
        case "bordercolorisselected1":
          return PTBConverter.BrushToString(this.T_BorderColorIsSelected1);
        case "bordercolorisselected2":
          return PTBConverter.BrushToString(this.T_BorderColorIsSelected2);
        case "bordercolorisselected3":
          return PTBConverter.BrushToString(this.T_BorderColorIsSelected3);
        case "bordercolorischecked":
          return PTBConverter.BrushToString(this.T_BorderColorIsChecked);
        case "bordercolorischecked1":
          return PTBConverter.BrushToString(this.T_BorderColorIsChecked1);
        case "bordercolorischecked2":
          return PTBConverter.BrushToString(this.T_BorderColorIsChecked2);
        case "bordercolorischecked3":
          return PTBConverter.BrushToString(this.T_BorderColorIsChecked3);
        case "borderthickness":
          return PTBConverter.ThicknessToString(this.T_BorderThickness);
        case "borderthickness1":
          return PTBConverter.ThicknessToString(this.T_BorderThickness1);
        case "borderthickness2":
          return PTBConverter.ThicknessToString(this.T_BorderThickness2);
        case "borderthickness3":
          return PTBConverter.ThicknessToString(this.T_BorderThickness3);
        case "borderthicknessisover":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsOver);
        case "borderthicknessisover1":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsOver1);
        case "borderthicknessisover2":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsOver2);
        case "borderthicknessisover3":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsOver3);
        case "borderthicknessispressed":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsPressed);
        case "borderthicknessispressed1":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsPressed1);
        case "borderthicknessispressed2":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsPressed2);
        case "borderthicknessispressed3":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsPressed3);
        case "borderthicknessisdisabled":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsDisabled);
        case "borderthicknessisdisabled1":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsDisabled1);
        case "borderthicknessisdisabled2":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsDisabled2);
        case "borderthicknessisdisabled3":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsDisabled3);
        case "borderthicknessisselected":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsSelected);
        case "borderthicknessisselected1":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsSelected1);
        case "borderthicknessisselected2":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsSelected2);
        case "borderthicknessisselected3":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsSelected3);
        case "borderthicknessischecked":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsChecked);
        case "borderthicknessischecked1":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsChecked1);
        case "borderthicknessischecked2":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsChecked2);
        case "borderthicknessischecked3":
          return PTBConverter.ThicknessToString(this.T_BorderThicknessIsChecked3);
      }
      return "";
    }
    /// <summary>
    /// The path is relative to this control: its first element names one of this control's
    /// children, not this control.
    /// </summary>
    public string PDV_GetProperty(string[] sKey, string sProperty)
    {
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null) 
      {
        // Marker text returned in place of a value, so the host can tell a missing item from a
        // missing property.
        return "<item unfound>";
      }
      // Dispatches on the found item, so a derived child's extra names are readable through the
      // path too.
      return item.PDV_GetProperty(sProperty);
    }
    /// <summary>
    /// Each entry is "name=value", split at the first "=", so a value may itself contain "=".
    /// Entries with no "=" are skipped without notice. For example, "tooltip=a=b" sets the tooltip
    /// to "a=b".
    /// </summary>
    public void PDV_SetProperties(string[] sProperties)
    {
      // Entries run in array order, so a later entry for the same name wins. Order across names
      // matters too: "margin=4" followed by "layout=CARD" loses the 4, because the layout set
      // reruns PDV_LayoutInit, which resets L_Margin on a root or copies the parent's L_Margin1 on
      // a child; the other order keeps it. A null array throws, and an empty one does nothing.
      for (int i = 0; i < sProperties.Length; i++)
      {
        if (sProperties[i].IndexOf("=") >= 0)
        {
          // The name is neither trimmed nor checked: "enabled =1" yields "enabled ", which matches
          // no case and is dropped without notice. The value keeps any spaces as well.
          string name = sProperties[i].Substring(0, sProperties[i].IndexOf("=")).ToLower();
          string value = sProperties[i].Substring(sProperties[i].IndexOf("=") + 1);
          // Virtual, so a derived control's extra names are handled here too.
          this.PDV_SetProperty(name, value);
        }
      }
    }
    /// <summary>
    /// Unlike the reading overload, a missing item is ignored with no marker, so the host cannot
    /// tell from this call whether anything was set.
    /// </summary>
    public void PDV_SetProperties(string[] sKey, string[] sProperties)
    {
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null) 
      {
        return;
      }
      item.PDV_SetProperties(sProperties);
    }
    #region _____ P_DontNotifyPB _____
    public static readonly DependencyProperty P_DontNotifyPBProperty = DependencyProperty.Register("P_DontNotifyPB", typeof(bool), typeof(PTBUserControl), new FrameworkPropertyMetadata(false));
    public bool P_DontNotifyPB 
    { 
      get { return (bool)GetValue(P_DontNotifyPBProperty); } 
      set { SetValue(P_DontNotifyPBProperty, value); } 
    }
    #endregion
    /// <summary>
    /// Names are case-insensitive and unknown names are ignored. Parse errors from the converters
    /// or double.Parse are passed on to the caller.
    /// </summary>
    public virtual void PDV_SetProperty(string sName, string sValue)
    {
      // Each name takes effect at once, including the cascade into children for numbered levels
      // and a full reload for layout and theme.
      switch (sName.ToLower())
      {
        case "enabled":
          this.P_Enabled = PTBConverter.StringToBool(sValue);
          break;
        case "layout":
          // Goes through the P_Layout setter, so the template and layout values reload for this
          // control and its whole subtree even when the same name is sent again.
          this.P_Layout = sValue;
          break;
        case "opacity":
          // Text that is not a number in the current culture throws FormatException and leaves the
          // old value; nothing checks the range, so values outside 0 to 1 are stored as given.
          this.P_Opacity = double.Parse(sValue);
          break;
        case "theme":
          // Goes through the P_Theme setter, so PDV_ThemeInit reruns even for the same name; on a
          // child it overwrites this control's levels 0 to 2 with the parent's, undoing earlier
          // brush sets at those levels.
          this.P_Theme = sValue;
          break;
        case "tooltip":
          // An empty value removes the tooltip; any other value reuses the existing text block
          // when there is one.
          if (sValue == "")
          {
            // Dropping the reference means a later tooltip gets a new MyTextBlock rather than the
            // old one.
            this.P_Tooltip = null;
          }
          else
          {
            if (this.P_Tooltip == null)
            {
              this.P_Tooltip = new MyTextBlock();
            }
            this.P_Tooltip.MyText = sValue;
          }
          break;
        case "visible":
          this.P_Visibility = PTBConverter.StringToVisibility(sValue);
          break;
        case "cornerradius":
          // Level 0 changes only this control; on a child it lasts until the next PDV_LayoutInit
          // copies the parent's level 1 over it.
          this.L_CornerRadius = PTBConverter.StringToCornerRadius(sValue);
          break; 
        case "cornerradius1":
          // Levels 1 to 3 push into the children at once, as their setters do.
          this.L_CornerRadius1 = PTBConverter.StringToCornerRadius(sValue);
          break; 
        case "cornerradius2":
          this.L_CornerRadius2 = PTBConverter.StringToCornerRadius(sValue);
          break; 
        case "cornerradius3":
          this.L_CornerRadius3 = PTBConverter.StringToCornerRadius(sValue);
          break; 
        case "flowdirection":
          // Flow direction has one level and no code here passes it to children.
          this.L_FlowDirection = PTBConverter.StringToFlowDirection(sValue);
          break; 
        case "margin":
          this.L_Margin = PTBConverter.StringToThickness(sValue);
          break; 
        case "margin1":
          this.L_Margin1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "margin2":
          this.L_Margin2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "margin3":
          this.L_Margin3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "padding":
          this.L_Padding = PTBConverter.StringToThickness(sValue);
          break; 
        case "padding1":
          this.L_Padding1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "padding2":
          this.L_Padding2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "padding3":
          this.L_Padding3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "background":
          // The converter's result is cast with "as", so a result that is not a Brush is stored as
          // null.
          this.T_Background = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "background1":
          this.T_Background1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "background2":
          this.T_Background2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "background3":
          this.T_Background3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisover":
          this.T_BackgroundIsOver = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisover1":
          this.T_BackgroundIsOver1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisover2":
          this.T_BackgroundIsOver2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisover3":
          this.T_BackgroundIsOver3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundispressed":
          this.T_BackgroundIsPressed = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundispressed1":
          this.T_BackgroundIsPressed1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundispressed2":
          this.T_BackgroundIsPressed2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundispressed3":
          this.T_BackgroundIsPressed3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisdisabled":
          this.T_BackgroundIsDisabled = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisdisabled1":
          this.T_BackgroundIsDisabled1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisdisabled2":
          this.T_BackgroundIsDisabled2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisdisabled3":
          this.T_BackgroundIsDisabled3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisselected":
          this.T_BackgroundIsSelected = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisselected1":
          this.T_BackgroundIsSelected1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisselected2":
          this.T_BackgroundIsSelected2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundisselected3":
          this.T_BackgroundIsSelected3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundischecked":
          this.T_BackgroundIsChecked = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundischecked1":
          this.T_BackgroundIsChecked1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundischecked2":
          this.T_BackgroundIsChecked2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "backgroundischecked3":
          this.T_BackgroundIsChecked3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolor":
          this.T_BorderColor = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolor1":
          // For numbered levels a null brush is pushed into the children the same way as any other
          // value.
          this.T_BorderColor1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolor2":
          this.T_BorderColor2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolor3":
          this.T_BorderColor3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisover":
          this.T_BorderColorIsOver = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisover1":
          this.T_BorderColorIsOver1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisover2":
          this.T_BorderColorIsOver2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisover3":
          this.T_BorderColorIsOver3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorispressed":
          this.T_BorderColorIsPressed = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorispressed1":
          this.T_BorderColorIsPressed1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorispressed2":
          this.T_BorderColorIsPressed2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorispressed3":
          this.T_BorderColorIsPressed3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisdisabled":
          this.T_BorderColorIsDisabled = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisdisabled1":
          this.T_BorderColorIsDisabled1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisdisabled2":
          this.T_BorderColorIsDisabled2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisdisabled3":
          this.T_BorderColorIsDisabled3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisselected":
          this.T_BorderColorIsSelected = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisselected1":
          this.T_BorderColorIsSelected1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisselected2":
          this.T_BorderColorIsSelected2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorisselected3":
          this.T_BorderColorIsSelected3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorischecked":
          this.T_BorderColorIsChecked = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorischecked1":
          this.T_BorderColorIsChecked1 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorischecked2":
          this.T_BorderColorIsChecked2 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "bordercolorischecked3":
          this.T_BorderColorIsChecked3 = PTBConverter.StringToBrush(sValue) as Brush;
          break; 
        case "borderthickness":
          // Margins, paddings and border thicknesses all go through StringToThickness, so they
          // share one text format.
          this.T_BorderThickness = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthickness1":
          this.T_BorderThickness1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthickness2":
          this.T_BorderThickness2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthickness3":
          this.T_BorderThickness3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisover":
          this.T_BorderThicknessIsOver = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisover1":
          this.T_BorderThicknessIsOver1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisover2":
          this.T_BorderThicknessIsOver2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisover3":
          this.T_BorderThicknessIsOver3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessispressed":
          this.T_BorderThicknessIsPressed = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessispressed1":
          this.T_BorderThicknessIsPressed1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessispressed2":
          this.T_BorderThicknessIsPressed2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessispressed3":
          this.T_BorderThicknessIsPressed3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisdisabled":
          this.T_BorderThicknessIsDisabled = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisdisabled1":
          this.T_BorderThicknessIsDisabled1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisdisabled2":
          this.T_BorderThicknessIsDisabled2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisdisabled3":
          this.T_BorderThicknessIsDisabled3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisselected":
          this.T_BorderThicknessIsSelected = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisselected1":
          this.T_BorderThicknessIsSelected1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisselected2":
          this.T_BorderThicknessIsSelected2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessisselected3":
          this.T_BorderThicknessIsSelected3 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessischecked":
          this.T_BorderThicknessIsChecked = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessischecked1":
          this.T_BorderThicknessIsChecked1 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessischecked2":
          this.T_BorderThicknessIsChecked2 = PTBConverter.StringToThickness(sValue);
          break; 
        case "borderthicknessischecked3":
          this.T_BorderThicknessIsChecked3 = PTBConverter.StringToThickness(sValue);
          break; 
      }
    }
    /// <summary>
    /// Same path rule as the other key-path overloads; a missing item makes this a silent no-op.
    /// </summary>
    public void PDV_SetProperty(string[] sKey, string sName, string sValue)
    {
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null) 
      {
        return;
      }
      item.PDV_SetProperty(sName, sValue);
    }
    #endregion
    #region ___________ PDV_OTHERS ___________
    /// <summary>
    /// The index is 0-based, but the out-of-range marker shows it 1-based: index 5 gives
    /// "&lt;outofrange:6&gt;".
    /// </summary>
    public string PDV_GetItemKey(int iIndex)
    {
      // Checks against the direct children only; the count changes as items are added and deleted,
      // so an index kept by the host may go stale.
      if (iIndex < 0 || iIndex >= this.P_Items.Count)
      {
        // Trace: index -1 gives "<outofrange:0>"; with 3 children, index 3 gives "<outofrange:4>".
        return "<outofrange:" + (iIndex + 1).ToString() + ">";
      }
      // A child's key may itself be "" or a duplicate; it is returned as stored.
      return this.P_Items[iIndex].P_Key;
    }
    /// <summary>
    /// Virtual, so a derived control may resolve the path its own way; the index then applies to
    /// the found item's children.
    /// </summary>
    public virtual string PDV_GetItemKey(string[] sKey, int iIndex)
    {
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null)
      {
        // A marker distinct from "<item unfound>" in PDV_GetProperty and from the out-of-range
        // text.
        return "<unfound>";
      }
      return item.PDV_GetItemKey(iIndex);
    }
    /// <summary>
    /// Walks the key path one level at a time, matching P_Key exactly. The first element
    /// "&lt;%&gt;" stands for any child: each child is searched in order for the rest of the path
    /// and the first match wins. When keys are duplicated, only the first match is followed. An
    /// empty path, or "&lt;%&gt;" on its own, gives null.
    /// </summary>
    public PTBUserControl PDV_GetItem(string[] sKey)
    {
      // A null array throws here rather than giving null.
      if (sKey.Length == 0)
      {
        return null;
      }
      // The rest of the path goes to a fresh call, so this test applies at each depth and "<%>"
      // can sit anywhere but last: {"A","<%>","X"} finds the first child of A that has a direct
      // child X. When "<%>" is the only remaining element, this branch is skipped and the loop
      // below compares it as a plain key.
      if (sKey[0] == "<%>" && sKey.Length > 1)
      {
        for (int i = 0; i < this.P_Items.Count; i++)
        {
          // Depth-first: each child's whole subtree is searched for the rest of the path before
          // the next child is tried, and each level copies the remaining keys into a new array.
          PTBUserControl ptb = this.P_Items[i].PDV_GetItem(new List<string>(sKey).GetRange(1, sKey.Length -1).ToArray());
          if (ptb != null)
          {
            return ptb;
          }
        }
        return null;
      }
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        if (this.P_Items[i].P_Key == sKey[0])
        {
          if (sKey.Length == 1)
          {
            return this.P_Items[i];
          }
          else
          {
            // No backtracking: if the first child with this key lacks the rest of the path, the
            // result is null even when a later child with the same key would have matched.
            return this.P_Items[i].PDV_GetItem(new List<string>(sKey).GetRange(1, sKey.Length - 1).ToArray());
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Looks only among direct children; a single "&lt;%&gt;" key gives null.
    /// </summary>
    public PTBUserControl PDV_GetItem(string sKey)
    {
      return this.PDV_GetItem(new string[] { sKey });
    }
    /// <summary>
    /// Same search that PDV_AddItem uses for its duplicate check.
    /// </summary>
    public bool PDV_ItemExists(string sKey)
    {
      return this.PDV_GetItem(sKey) != null;
    }
    /// <summary>
    /// Virtual, so a derived control may change what counts as existing; the base uses the full
    /// path search with wildcards.
    /// </summary>
    public virtual bool PDV_ItemExists(string[] sKey)
    {
      return this.PDV_GetItem(sKey) != null;
    }
    /// <summary>
    /// Returns the first selected direct child, or "" if none is selected.
    /// </summary>
    public string PDV_GetSelectedItemKey()
    {
      // Walks in list order, so if more than one child is flagged the earliest wins.
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        if (this.P_Items[i].P_Selected)
        {
          return this.P_Items[i].P_Key;
        }
      }
      return "";
    }
    /// <summary>
    /// Only a control with a parent box can be selected. The host gets SelectionChanging first, and
    /// a reply of 1 cancels the change. P_Selecting is true only while that call runs. Selecting
    /// the item that is already selected sends no events, but still redoes the z-order, scrolling
    /// and history.
    /// </summary>
    public virtual void PDV_SelectMe(bool forced)
    {
      // A root has no siblings or history to update, so the call does nothing, not even notify the
      // host.
      if (this.P_ParentBox == null)
      {
        return;
      }
      // Captured before any flag is cleared; this is the old key sent in both events.
      string oldSelectedItem = this.P_ParentBox.PDV_GetSelectedItemKey();
      string newSelectedItem = this.P_Key;
      // Equal keys mean a reselect. A child keyed "" with no child selected also counts as equal,
      // since "" is what the parent returns for no selection, so that case sends no events.
      if (oldSelectedItem != newSelectedItem)
      {
        this.P_Selecting = true;
        // The host's reply comes back as an int; the event name and both keys are formatted into
        // tag-delimited text.
        int retSelecting = this.PowerbuilderNotify(string.Format("<Event>SelectionChanging</Event><OldKey>{0}</OldKey><NewKey>{1}</NewKey>", oldSelectedItem, newSelectedItem));
        this.P_Selecting = false;
        // Only 1 cancels and any other reply goes ahead. On cancel nothing has changed yet: flags,
        // z-order and history stay as they were.
        if (retSelecting == 1)
        {
          return;
        }
      }
      // Clears every sibling, including this one, so at most one item under the parent stays
      // selected.
      for (int i = 0; i < this.P_ParentBox.P_Items.Count; i++)
      {
        // Each set also pushes false into that sibling's background button when the button exists.
        this.P_ParentBox.P_Items[i].P_Selected = false;
      }
      // A forced selection is also pushed again once the control has loaded, because the button
      // may not exist yet.
      if (forced)
      {
        // Each forced call adds one more handler; FinalizeForcedSelection removes one per Loaded
        // run.
        this.Loaded += new RoutedEventHandler(FinalizeForcedSelection);
      }
      // Set after all siblings are cleared, so this item ends selected even though the loop above
      // cleared it too.
      this.P_Selected = true;
      // Runs before SelectionChanged, so the host sees the new stacking when it handles that
      // event.
      this.PDV_SelectMeReorganizeZIndex();
      if (oldSelectedItem != newSelectedItem)
      {
        // The reply is ignored; by now the change has been made.
        this.PowerbuilderNotify(string.Format("<Event>SelectionChanged</Event><OldKey>{0}</OldKey><NewKey>{1}</NewKey>", oldSelectedItem, newSelectedItem));
      }
      // Removes earlier entries for this key, so each key appears at most once and the latest
      // selection is last.
      for (int i = 0; i < this.P_ParentBox.P_LastSelected.Count; i++)
      {
        if (this.P_ParentBox.P_LastSelected[i] == newSelectedItem)
        {
          // RemoveAt(i--) steps back so the entry that slides into this index is still checked.
          // Trace with history [A, B, A] while selecting A: both As go, leaving [B], then A is
          // added to give [B, A].
          this.P_ParentBox.P_LastSelected.RemoveAt(i--);
        }
      }
      this.P_ParentBox.P_LastSelected.Add(newSelectedItem);
      // Scrolling and the refresh run on every call that gets past the cancel check, including
      // reselects and forced selections.
      this.PDV_EnsureVisibleMe();
      this.PDV_RefreshMe();
    }
    /// <summary>
    /// Removes itself and reapplies the selection so the template button gets it. PDV_LayoutLoad
    /// and forced selections may each have added a handler.
    /// </summary>
    private void FinalizeForcedSelection(object sender, RoutedEventArgs e)
    {
      this.Loaded -= new RoutedEventHandler(FinalizeForcedSelection);
      // Assigning the value to itself runs the setter, which writes to the button found now; it
      // reapplies whatever P_Selected holds at load time, which may be false if another sibling
      // was selected meanwhile.
      this.P_Selected = this.P_Selected;
    }
    /// <summary>
    /// Siblings get descending values from Count down to 1 in list order, and the selected item is
    /// set to Count + 1 so it is drawn above them. With 3 items the others get 3, 2, 1 and the
    /// selected one 4.
    /// </summary>
    public virtual void PDV_SelectMeReorganizeZIndex()
    {
      for (int i = 0; i < this.P_ParentBox.P_Items.Count; i++)
      {
        // Rank follows P_Items order, so PDV_MoveItem changes how unselected siblings stack the
        // next time a selection runs.
        this.P_ParentBox.P_Items[i].P_Zindex = this.P_ParentBox.P_Items.Count - i;
      }
      this.P_Zindex = this.P_ParentBox.P_Items.Count + 1;
    }
    public void PDV_SelectItem(string sKey)
    {
      // Searches direct children only, by exact key; a key path is not accepted here.
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null)
      {
        return;
      }
      // Forced, so the selection is pushed again once the item loads, which covers an item added
      // and selected before it is shown.
      item.PDV_SelectMe(true);
    }
    public virtual void PDV_EnsureVisibleMe()
    {
      // Raises the framework's bring-into-view request, which a scrolling parent may act on.
      this.BringIntoView();
    }
    /// <summary>
    /// A key already used by a direct child makes this return false with nothing added. The exact
    /// key "!!!!!!!!!!IGNORECHECK!!!!!!!!!!" skips that check and so allows duplicates. The child
    /// gets this control's layout minus its first level and the same theme; the properties passed
    /// in are applied last, so they win over the values it inherits.
    /// </summary>
    public bool PDV_AddItem<T>(string sKey, string[] sProperties)
    {
      // Any other key, including "", goes through the duplicate check against direct children.
      if (sKey != "!!!!!!!!!!IGNORECHECK!!!!!!!!!!")
      {
        if (this.PDV_GetItem(sKey) != null)
        {
          return false;
        }
      }
      // T must derive from PTBUserControl; any other type gives null here and fails on the next
      // lines.
      PTBUserControl control = Activator.CreateInstance<T>() as PTBUserControl;
      // The child joins P_Items before its parent link and key are set, and the link must come
      // before the layout below: that layout set runs the child's PDV_LayoutInit, which copies the
      // parent's levels only when P_ParentBox is already set.
      this.P_Items.Add(control);
      control.P_ParentBox = this;
      control.P_Key = sKey;
      // Trace: "CARD,TAB" gives the child "TAB"; "ROW" with no comma gives "ROW".
      control.P_Layout = this.P_Layout.IndexOf(",") >= 0 ? PTBTools.ExtractAfter(this.P_Layout, ",") : this.P_Layout;
      // Runs the child's PDV_ThemeInit whether or not the text differs, copying the parent's theme
      // levels into it.
      control.P_Theme = this.P_Theme;
      // A later layout reload on this parent runs the child's PDV_LayoutInit again and copies the
      // parent's levels over the layout values set here.
      control.PDV_SetProperties(sProperties); 
      return true;
    }
    /// <summary>
    /// Every key but the last names an existing path of direct children; the last key is the new
    /// item. "&lt;%&gt;" is not expanded on this path.
    /// </summary>
    public bool PDV_AddItem<T>(string[] sKey, string[] sProperties)
    {
      // An empty path adds nothing.
      if (sKey.Length == 0)
      {
        return false;
      }
      if (sKey.Length == 1)
      {
        return this.PDV_AddItem<T>(sKey[0], sProperties);
      }
      // Only the first key is looked up here, as a direct child; the recursion walks one level per
      // call. Trace {"A","B","C"}: find child A, then A looks up its child B, then B adds C
      // through the single-key overload.
      PTBUserControl control = this.PDV_GetItem(sKey[0]);
      if (control == null)
      {
        return false;
      }
      return control.PDV_AddItem<T>(new List<string>(sKey).GetRange(1, sKey.Length - 1).ToArray(), sProperties);
    }
    /// <summary>
    /// Moves item "key" so that it sits just before item "before", both among direct children. If
    /// either key is missing it returns false; it returns true with nothing done when the item is
    /// already in place. When moving forward, the target is one less because removing the item
    /// shifts the rest: with A,B,C,D, moving A before D puts it at index 2, giving B,C,A,D. An item
    /// can never be moved past the last one.
    /// </summary>
    public bool PDV_MoveItem(string key, string before)
    {
      int oldIndex = -1;
      int newIndex = -1;
      // One pass finds both indexes; with duplicate keys the last match wins for each, since the
      // loop does not stop early.
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        if (this.P_Items[i].P_Key == key)
        {
          oldIndex = i;
        }
        if (this.P_Items[i].P_Key == before)
        {
          newIndex = i;
        }
      }
      if (oldIndex == -1 || newIndex == -1)
      {
        return false;
      }
      // Moving an item before itself counts as done.
      if (oldIndex == newIndex)
      {
        return true;
      }
      // Already directly in front of the target, so nothing moves.
      if (oldIndex == newIndex - 1)
      {
        return true;
      }
      if (oldIndex < newIndex)
      {
        // Trace: with A,B,C,D, moving B before D gives oldIndex 1 and newIndex 3, so Move(1, 2)
        // yields A,C,B,D.
        this.P_Items.Move(oldIndex, newIndex - 1);
      }
      else
      {
        // Trace: moving D before A gives Move(3, 0) and so D,A,B,C; the target keeps its index
        // because the moved item came from after it.
        this.P_Items.Move(oldIndex, newIndex);
      }
      return true;
    }
    public virtual bool PDV_MoveItem(string[] key, string before)
    {
      PTBUserControl control = this.PDV_GetItem(key);
      if (control == null)
      {
        return false;
      }
      // The second argument names a sibling of the found item, not a path; the move happens in the
      // found item's parent.
      return control.P_ParentBox.PDV_MoveItem(control.P_Key, before);
    }
    /// <summary>
    /// Children keyed "&lt;dummy&gt;" or "&lt;null&gt;" are kept; all other children are removed.
    /// The selection history is cleared as well.
    /// </summary>
    public virtual void PDV_DeleteAllItems()
    {
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        if (this.P_Items[i].P_Key == "<dummy>" || this.P_Items[i].P_Key == "<null>")
        { }
        else
        {
          // The index steps back after a removal so the next item, which slides into this place,
          // is still checked.
          this.P_Items.RemoveAt(i--);
        }
      }
      // The history is emptied completely, including any entries for the kept children.
      this.P_LastSelected.Clear();
      // Forces a layout pass at once so the removal shows before the method returns.
      this.UpdateLayout();
    }
    /// <summary>
    /// Removes the first direct child with this key and takes the key out of the history. It then
    /// selects the most recent earlier choice that is still visible and enabled, dropping from the
    /// history every entry it passes over. It returns false if no child has the key.
    /// </summary>
    public bool PDV_DeleteItem(string sItemKey)
    {
      // Runs before the item search, so the key leaves the history even when no child has it and
      // the method returns false.
      for (int lastSelectedIndex = 0; lastSelectedIndex < this.P_LastSelected.Count; lastSelectedIndex++)
      {
        if (this.P_LastSelected[lastSelectedIndex] == sItemKey)
        {
          this.P_LastSelected.RemoveAt(lastSelectedIndex--);
        }
      }
      for (int i = 0; i < this.P_Items.Count; i++)
      {
        if (this.P_Items[i].P_Key == sItemKey)
        {
          // Only the first child with this key is removed; a duplicate stays. The removed child's
          // P_ParentBox still points here.
          this.P_Items.RemoveAt(i);
          // Trace: history [A, B, C] and C deleted leaves [A, B]. B is taken off and, if visible
          // and enabled, selected, which adds it back as [A, B]; if not, A is tried next and B
          // stays out. If none qualifies, the history ends empty and nothing new is selected.
          // Deleting an unselected item runs this too: with history [A, B] and B selected,
          // deleting A reselects B without events.
          while (this.P_LastSelected.Count > 0)
          {
            // Assumes every key left in the history still names a direct child; if one does not,
            // the lookup returns null and the next line throws.
            PTBUserControl switchToControl = this.PDV_GetItem(this.P_LastSelected.Last());
            this.P_LastSelected.RemoveAt(this.P_LastSelected.Count - 1);
            if (switchToControl.P_Visibility == Visibility.Visible && switchToControl.P_Enabled)
            {
              // Not forced, and it sends the usual selection events, so the host may still cancel
              // the change.
              switchToControl.PDV_SelectMe(false);
              break;
            }
          }
          // Returns true whether or not a replacement was selected.
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Removes the item from whatever parent it belongs to, however deep; this returns true even if
    /// that inner removal finds nothing.
    /// </summary>
    public bool PDV_DeleteItem(string[] sItemKey)
    {
      PTBUserControl control = this.PDV_GetItem(sItemKey);
      if (control == null)
      {
        return false;
      }
      control.P_ParentBox.PDV_DeleteItem(control.P_Key);
      return true;
    }
    /// <summary>
    /// Counts direct children only, the same collection the index methods use.
    /// </summary>
    public int PDV_ItemCount()
    {
      return this.P_Items.Count;
    }
    public virtual int PDV_ItemCount(string[] sKey)
    {
      PTBUserControl control = this.PDV_GetItem(sKey);
      if (control == null)
      {
        // A missing path and an item with no children both give 0.
        return 0;
      }
      return control.P_Items.Count;
    }
    /// <summary>
    /// The item counts only if it and every ancestor up to the root are enabled and visible.
    /// </summary>
    public bool PDV_IsItemEnabledAndVisible(string[] sKey)
    {
      PTBUserControl item = this.PDV_GetItem(sKey);
      if (item == null)
      {
        return false;
      }
      // The walk starts at the found item and goes past this control to the very root, so a hidden
      // or disabled ancestor of this control also makes the result false.
      while (item != null)
      {
        if (!item.P_Enabled)
        {
          return false;
        }
        if (item.P_Visibility == Visibility.Hidden || item.P_Visibility == Visibility.Collapsed)
        {
          return false;
        }
        item = item.P_ParentBox;
      }
      return true;
    }
    /// <summary>
    /// Joins keys from the root down with "|", skipping an empty root key: a root "" with children
    /// "A" and then "B" gives "A|B".
    /// </summary>
    public string PDV_GetFullKey()
    {
      if (this.P_ParentBox == null)
      {
        return this.P_Key;
      }
      // Recursion climbs to the root first, so the string is built from the top down.
      string parentFullKey = this.P_ParentBox.PDV_GetFullKey();
      // Trace: root "R" with child "A" and grandchild "B" gives "R|A|B". Only an empty result from
      // the parent is skipped; an empty key further down still adds a separator, so root "R",
      // child "" and grandchild "B" give "R||B".
      if (parentFullKey == "")
      {
        return this.P_Key;
      }
      return parentFullKey + "|" + this.P_Key;
    }
    public void PDV_UpdateLayout()
    {
      // Public entry for a host to force a synchronous layout pass on this control.
      this.UpdateLayout();
    }
    public virtual void PDV_FocusMe()
    {
      // Searches for a Button named "xBackground", while the state setters look for MyButton under
      // the same name; if none is found, nothing is focused and nothing is reported.
      Button button = PTBTools.FindChild<Button>(this, "xBackground");
      if (button != null)
      {
        // Focus succeeds only on a focusable element, so Focusable is switched on first; it stays
        // on afterwards.
        button.Focusable = true;
        button.Focus();
      }
    }
    /// <summary>
    /// Setting the opacity to 0 and back gives listeners two changes, which forces a redraw without
    /// changing the final value.
    /// </summary>
    public void PDV_RefreshMe()
    {
      // If the opacity is already 0, the first set changes nothing and the second sets the same 0
      // again, so no change is raised and nothing is refreshed.
      double previousOpacity = this.P_Opacity;
      this.P_Opacity = 0;
      this.P_Opacity = previousOpacity;
    }
    #endregion
  }
}
#pragma warning restore 1998, 1591

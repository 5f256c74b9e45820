namespace Core.GUI.Resources.Common
{
  /// <summary>
  /// Localizable common strings.
  /// </summary>
  public static class CommonResources
  {
    /// <summary>
    /// The "Connect" label.
    /// </summary>
    public static string ConnectLabel
    {
      // Each getter reads the generated resource class on every call, so the label follows the
      // current culture instead of being fixed at first use.
      get { return Properties.Resources.ConnectLabel; }
    }

    /// <summary>
    /// The "Disconnect" label.
    /// </summary>
    public static string DisconnectLabel
    {
      get { return Properties.Resources.DisconnectLabel; }
    }

    /// <summary>
    /// The "Open project" label.
    /// </summary>
    public static string OpenConnectionLabel
    {
      get { return Properties.Resources.OpenConnectionLabel; }
    }

    /// <summary>
    /// The "Close project" label.
    /// </summary>
    public static string CloseConnectionLabel
    {
      get { return Properties.Resources.CloseConnectionLabel; }
    }

    /// <summary>
    /// The "Refresh" label.
    /// </summary>
    public static string RefreshLabel
    {
      get { return Properties.Resources.RefreshLabel; }
    }

    /// <summary>
    /// The "Save" label.
    /// </summary>
    public static string SaveLabel
    {
      get { return Properties.Resources.SaveLabel; }
    }

    /// <summary>
    /// The "Try save" label.
    /// </summary>
    public static string TrySaveLabel
    {
      get { return Properties.Resources.TrySaveLabel; }
    }

    /// <summary>
    /// The "Revert" label.
    /// </summary>
    public static string RevertLabel
    {
      get { return Properties.Resources.RevertLabel; }
    }

    /// <summary>
    /// The "Start Change Request" label.
    /// </summary>
    public static string ChangeRequestStartLabel
    {
      get { return Properties.Resources.ChangeRequestStartLabel; }
    }

    /// <summary>
    /// The "Save Change Request" label.
    /// </summary>
    public static string ChangeRequestSaveLabel
    {
      get { return Properties.Resources.ChangeRequestSaveLabel; }
    }

    /// <summary>
    /// The "Discard Change Request" label.
    /// </summary>
    public static string ChangeRequestDiscardLabel
    {
      get { return Properties.Resources.ChangeRequestDiscardLabel; }
    }

    /// <summary>
    /// The "None" label.
    /// </summary>
    public static string SRL_State_None
    {
      // The SRL_State labels map to resource keys ending in "Label"; renaming either side breaks
      // the lookup.
      get { return Properties.Resources.SRL_State_NoneLabel; }
    }

    /// <summary>
    /// The "New Element" label.
    /// </summary>
    public static string SRL_State_NewElement
    {
      get { return Properties.Resources.SRL_State_NewElementLabel; }
    }


    /// <summary>
    /// The "Updated" label.
    /// </summary>
    public static string SRL_State_Updated
    {
      get { return Properties.Resources.SRL_State_UpdatedLabel; }
    }


    /// <summary>
    /// The "Deleted" label.
    /// </summary>
    public static string SRL_State_Deleted
    {
      get { return Properties.Resources.SRL_State_DeletedLabel; }
    }

    /// <summary>
    /// The "Loaded" label.
    /// </summary>
    public static string SRL_State_Loaded
    {
      get { return Properties.Resources.SRL_State_LoadedLabel; }
    }
  }
}

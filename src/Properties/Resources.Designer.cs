namespace SelsaVo.Properties
{
  /// <summary>
  /// Strongly typed access to Resources.resx.
  /// </summary>
  internal class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;

    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new global::System.Resources.ResourceManager("SelsaVo.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    /// <summary>
    /// The Windows Media Player picture in Settings.
    /// </summary>
    internal static global::System.Drawing.Bitmap wmplayer
    {
      get
      {
        return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("wmplayer")));
      }
    }
  }
}

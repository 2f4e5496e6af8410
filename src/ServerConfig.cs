/*
 * Maps four configuration attributes to typed properties, each read from and written to the
 * section's base indexer and given a default used when the attribute is absent.
 */
using System;
using System.Configuration;

namespace SelsaVo
{
  public class ServerConfig : ConfigurationSection
  {
    [ConfigurationProperty("checkForUpdates", DefaultValue = false)]
    public Boolean checkForUpdates
    {
      get { return (Boolean)this["checkForUpdates"]; }
      set { this["checkForUpdates"] = value; }
    }

    [ConfigurationProperty("name", DefaultValue = "Livingroom")]
    public String name
    {
      get { return (String)this["name"]; }
      set { this["name"] = value; }
    }

    /// <summary>
    /// The default is written as a string; the configuration system converts it to int, so port
    /// defaults to 6060 and maxListCount to 50.
    /// </summary>
    [ConfigurationProperty("port", DefaultValue = "6060")]
    public int port
    {
      get { return (int)this["port"]; }
      set { this["port"] = value; }
    }
    [ConfigurationProperty("maxListCount", DefaultValue = "50")]
    public int maxListCount
    {
      get { return (int)this["maxListCount"]; }
      set { this["maxListCount"] = value; }
    }
  }
}

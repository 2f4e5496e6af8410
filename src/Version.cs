/*
 * Reports this assembly's version and compares it with a version text published on a download
 * server. The constructor reads major, minor, build and revision once. NewestVersion reads the
 * first line of version.txt, trying a second address when the first one fails, and stores its four
 * parts. UpdateAvailable compares those parts against the running build.
 */
using System;
using System.Net;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace SelsaVo
{
 sealed class Version
 {
  public static readonly Version Instance = new Version();

  int majorCurrent;
  int minorCurrent;
  int revisionCurrent;
  int buildCurrent;

  int majorServer;
  int minorServer;
  int revisionServer;
  int buildServer;

  public Version()
  {
   // Each part is read from the executing assembly's name; the strings order them
   // major.minor.build.revision.
   majorCurrent = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
   minorCurrent = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
   buildCurrent = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
   revisionCurrent = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
  }

  public string CurrentVersion()
  {
   return (string.Format("{0}.{1}.{2}.{3}", majorCurrent, minorCurrent, buildCurrent, revisionCurrent));
  }

  public string CurrentMajorAndMinorString()
  {
   return (string.Format("{0}.{1}", majorCurrent, minorCurrent));
  }
  
  public double CurrentMajorAndMinor()
  {
   // Formatted and parsed with the invariant culture so the separator is always a period; e.g.
   // major 2 and minor 5 give 2.5.
   return(double.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", majorCurrent, minorCurrent),
          System.Globalization.CultureInfo.InvariantCulture));
  }

  public string NewestVersion()
  {
   WebClient wc = new WebClient();

   wc.Headers.Add("user-agent", 
     "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)"); 

   Stream stream = null;
   
   try
   {
    stream = wc.OpenRead("http://www.songcontrol.example/download/version.txt");
   }
   catch
   {
    try
    {
     stream = wc.OpenRead("http://www.mirror-site.example/download/songcontrol/version.txt");
    }
    catch
    {
    }
   }

   // When both downloads fail, stream is null and the result is 0.0.0.0. The same string comes
   // back for a first line of two characters or fewer, or for one that is not exactly four integer
   // parts.
   if (stream != null)
   {
    StreamReader reader = new StreamReader(stream);

    string versionInformation = reader.ReadLine();
    stream.Close();
    reader.Close();

    if (versionInformation != null && versionInformation.Length > 2)
    {
     string[] version = versionInformation.Split('.');

     if (version.Length == 4 && Array.TrueForAll(version, part => int.TryParse(part, out _)))
     {
      majorServer = int.Parse(version[0]);
      minorServer = int.Parse(version[1]);
      buildServer = int.Parse(version[2]);
      revisionServer = int.Parse(version[3]);

      return (string.Format("{0}.{1}.{2}.{3}", majorServer, minorServer, buildServer, revisionServer));
     }
    }
   }

   return("0.0.0.0");
  }

  public bool UpdateAvailable()
  {
   // Called only to refresh the server fields; the returned string is not needed here.
   NewestVersion();

   // A higher major, or a higher minor under the same major, is newer; build counts only when
   // major and minor are each not lower; revision counts only when the first three parts are
   // equal.
   if ((majorServer > majorCurrent) | ((majorServer == majorCurrent) & (minorServer > minorCurrent)))
   {
    return(true);
   }

   if (
      (majorServer >= majorCurrent) & 
      (minorServer >= minorCurrent)
      )
   {
    if (buildServer > buildCurrent)
    {
     return(true);
    }
    else if (
       (majorServer == majorCurrent) & 
       (minorServer == minorCurrent) &
       (buildServer == buildCurrent) &
       (revisionServer > revisionCurrent)
      )
    {
     return(true);
    }
   }

   return(false);
  }
 }
}

/*
 * Keeps one process-wide log. Add stores each message in memory with a local timestamp and, when
 * file logging is on, also writes it to debug.txt, while Debug writes only to that file. Setting
 * Disable stops both.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SelsaVo
{
 public class LogMessage
 {
  private string name;
  private string description;
  private string created;

  public LogMessage(string name, string description, string date)
  {
   Name = name;
   Description = description;
   Date = date;
  }

  public string Name
  {
   get
   {
    return (name);
   }
   set
   {
    name = value;
   }
  }

  public string Description
  {
   get
   {
    return(description);
   }
   set
   {
    description = value;
   }
  }

  public string Date
  {
   get
   {
    return(created);
   }
   set
   {
    created = value;
   }
  }
 }

 /// <summary>
 /// Log that keeps track of messages from the components
 /// </summary>
 sealed class Log
 {
  private Log()
  {
   debugout = null;
  }

  /// <summary>
  /// File logging starts only if debug.txt already exists in the given folder, and opening it with
  /// StreamWriter overwrites its earlier contents.
  /// </summary>
  public void EnableFileLogging(string path)
  {
   string debugFileName = path + "\\debug.txt";

   if (System.IO.File.Exists(debugFileName))
   {
    debugout = new StreamWriter(debugFileName);
   }
  }

  public static readonly Log Instance = new Log();
  
  private string logString = "";
  private bool disable = false;
  private TextWriter debugout = null;

  private List<LogMessage> LogMessages = new List<LogMessage>();

  public string LogString
  {
   get
   {
    return(this.logString);
   }
  }

  public bool Disable
  {
   get
   {
    return(this.disable);
   }
   set
   {
    this.disable = value;
   }
  }
 
  public void Add(string name, string description)
  {
   if (!disable)
   {
    // The timestamp is kept as text in the current culture's long date and long time formats.
    string logDateTime = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
    LogMessages.Add(new LogMessage(name, description, logDateTime));

    if (debugout != null)
    {
     // Entries are tab-separated and flushed at once; the extra \n after WriteLine leaves a blank
     // line between entries.
     debugout.WriteLine(name + "\t" + description + "\t" + logDateTime + "\n");
     debugout.Flush();
    }
   }
  }

  public void Debug(string name, string description)
  {
   if (disable == false)
   {
    if (debugout != null)
    {
     string logDateTime = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
     debugout.WriteLine ("Debug: " + name + "\t" + description + "\t" + logDateTime + "\n");
     debugout.Flush();
    }
   }
  }

  #region Method: Read()
  /// <summary>
  /// Returns the live message list itself, so messages added later also show up in it.
  /// </summary>
  public List<LogMessage> Read()
  {
   return (LogMessages);
  }
  #endregion
 }
}

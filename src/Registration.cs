using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SelsaVo
{
 /// <summary>
 /// The licence check: five groups of five letters or digits; the fifth group is the start of the
 /// SHA-1 of the first four, the second the last day of validity (days since 1 January 2000, 00000
 /// for no end), and a first group that begins with F marks a free licence.
 /// </summary>
 sealed class Registration
 {
  public static readonly Registration Instance = new Registration();

  private Log log;
  private string key = "";
  private string path = "";
  private Message.messageCode outcome = Message.messageCode.InvalidRegistrationKey;

  private Registration()
  {
   log = Log.Instance;
  }

  /// <summary>
  /// Setting checks the key; a key that passes is stored in registration.txt beside the program.
  /// </summary>
  public string Key
  {
   get
   {
    return(this.key);
   }
   set
   {
    this.key = (value ?? "").Trim().ToUpper(CultureInfo.InvariantCulture);
    this.outcome = Check(this.key);

    if (Okay)
    {
     File.WriteAllText(path + "\\registration.txt", this.key);
    }
   }
  }

  public bool Okay
  {
   get
   {
    return(this.outcome == Message.messageCode.ValidRegistrationKey);
   }
  }

  /// <summary>
  /// Checks the key stored beside the program, where there is one, and logs the outcome.
  /// </summary>
  public void CheckExistingKey(string path)
  {
   this.path = path;
   string fileName = path + "\\registration.txt";
   Key = File.Exists(fileName) ? File.ReadAllText(fileName) : "";
   log.Add("Message", Message.Instance.MessageText(outcome));
  }

  /// <summary>
  /// Null for a bought key, "free version" for a free one.
  /// </summary>
  public string FreeVersionDescription()
  {
   if (key.StartsWith("F"))
   {
    return("free version");
   }
   return(null);
  }

  private static Message.messageCode Check(string key)
  {
   if (!Regex.IsMatch(key, "^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$"))
   {
    return(Message.messageCode.InvalidRegistrationKey);
   }

   string[] groups = key.Split('-');
   byte[] hash = new SHA1Managed().ComputeHash(Encoding.ASCII.GetBytes(string.Join("-", groups, 0, 4)));
   int lastDay;

   if (BitConverter.ToString(hash).Replace("-", "").Substring(0, 5) != groups[4] ||
       !int.TryParse(groups[1], NumberStyles.None, CultureInfo.InvariantCulture, out lastDay))
   {
    return(Message.messageCode.InvalidRegistrationKey);
   }

   if (lastDay > 0 && DateTime.Today > new DateTime(2000, 1, 1).AddDays(lastDay))
   {
    return(Message.messageCode.ExpiredRegistrationKey);
   }

   return(Message.messageCode.ValidRegistrationKey);
  }
 }
}

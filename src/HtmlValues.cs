using System.Collections.Generic;

namespace SelsaVo
{
 /// <summary>
 /// Abstraction of a dictionary with values
 /// </summary>
 public class HtmlValues : Dictionary<string, string>
 {
 }
}

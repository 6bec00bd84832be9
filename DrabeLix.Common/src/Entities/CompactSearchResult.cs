/*
 * Search outcome: a success flag, a message and a list of prediction strings.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Entities
{
  public class CompactSearchResult
  {
    public bool Success { get; set; }
    public string Message { get; set; }
    public List<string> Predictions { get; set; }
  }
}

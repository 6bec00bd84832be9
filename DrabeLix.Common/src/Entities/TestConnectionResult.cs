/*
 * Reports whether a connection test succeeded, with an error message.
 */
namespace DrabeLix.Common.Entities
{
  public class TestConnectionResult
  {
    public bool Successful { get; set; }

    public string ErrorMessage { get; set; }
  }
}

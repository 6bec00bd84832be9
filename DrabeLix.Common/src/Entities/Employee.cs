/*
 * Employee identity of an ID and full name; Equals compares both fields, with null names matching
 * each other.
 */
using System;
using System.Xml.Serialization;

namespace DrabeLix.Common.Entities
{
  public class Employee
  {
    public Employee() { }

    public const int EmptyEmployeeID = -1;

    public const string EmptyEmployeeName = "--N/A--";

    public Employee(int id, string name):this()
    {
      ID = id;
      FullName = name;
    }

    public int ID { get; set; }
    public string FullName { get; set; }

    /// <summary>
    /// Each call builds a new placeholder with ID -1, so compare Empty results with Equals, not by
    /// reference.
    /// </summary>
    public static Employee Empty
    {
      get{ return new Employee(EmptyEmployeeID, EmptyEmployeeName); }
    }

    public bool Equals(Employee other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return other.ID == ID && Object.Equals(other.FullName, FullName);
    }
  }
}

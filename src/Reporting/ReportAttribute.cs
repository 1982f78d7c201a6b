using System;

namespace IBM.TUAM.Reporting
{
  /// <summary>
  /// Marks a property of a report parameter control whose value the report runs with.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class ReportAttribute : Attribute
  {
  }
}

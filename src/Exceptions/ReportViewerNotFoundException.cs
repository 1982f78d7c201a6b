/*
 * An exception that adds no members of its own to Exception.
 */
using System;

namespace IBM.TUAM.Exceptions
{
  public class ReportViewerNotFoundException : Exception
  {
  }
}

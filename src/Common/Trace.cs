/*
 * Writes one trace line prefixed with the type's full name and the method name.
 */
using System;

namespace IBM.TUAM.Common
{
  public static class Trace
  {
    public static void Write(Type type, string method, string message)
    {
      System.Diagnostics.Trace.WriteLine(string.Format("{0}.{1}: {2}", type.FullName, method, message));
    }
  }
}

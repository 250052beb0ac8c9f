/*
 * Thrown by a command after it prints its usage line for too few arguments.
 */
using System;

namespace Dordaren.SsrsUtility.Core
{
  public class MissingArgumentException : Exception
  {
  }
}

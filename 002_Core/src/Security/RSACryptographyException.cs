/*
 * Wraps another exception by keeping it in a private field; the base Exception receives neither a
 * message nor an inner exception.
 */
using System;

namespace Core.Security
{
  public class RSACryptographyException : Exception
  {
    private Exception _ex;

    public RSACryptographyException(Exception ex)
    {
      _ex = ex;
    }
  }
}

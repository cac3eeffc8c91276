/*
 * Exception type whose constructor only forwards a message to Exception.
 */
using System;

namespace Business.Entities
{
  public class ParameterInterpretationException : Exception
  {
    public ParameterInterpretationException(string value)
      : base(value)
    {
    }
  }
}

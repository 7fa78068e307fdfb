/*
 * Exception types for communication failures; each fixes its message and all derive from error, so
 * one catch covers them. errorNOPORT is also thrown when a write fails.
 */
using System;


namespace SolnoRel
{
    public class error : System.ApplicationException
    {
      public error(string message) : base(message) {}
    }

    public class errorNOPORT : error
    {
        public errorNOPORT() : base("Comm port not initialized") { }
    }

    public class errorTIMEOUT : error
    {
        public errorTIMEOUT() : base("Timeout during communication") { }
    }
    
    public class errorFORMAT : error
    {
        public errorFORMAT() : base("Bad message format") { }
    }

    public class errorBADTYPE : error
    {
        public errorBADTYPE() : base("Bad message type") { }
    }
}

/*
 * Two internal exception types with fixed messages, one for corrupt compressed data and one for
 * invalid coder parameters.
 */
using System;

namespace Velvolio.Cloud.SevenZip
{
    internal class DataErrorException : ApplicationException
    {
        public DataErrorException() : base("Data Error") { }
    }

    internal class InvalidParamException : ApplicationException
    {
        public InvalidParamException() : base("Invalid Parameter") { }
    }
}

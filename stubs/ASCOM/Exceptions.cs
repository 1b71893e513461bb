// Stand-in for the ASCOM Platform's exceptions, which no package registry serves. They are
// serializable so that they cross from the process that serves the driver to its clients.
using System;
using System.Runtime.Serialization;

namespace ASCOM
{
    /// <summary>
    /// ASCOM's DriverException also carries an error number, which COM clients see as the HRESULT;
    /// this stub holds only a message.
    /// </summary>
    [Serializable]
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message) { }
        protected DriverException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class NotConnectedException : DriverException
    {
        public NotConnectedException() : base("Not connected") { }
        public NotConnectedException(string message) : base(message) { }
        protected NotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class InvalidValueException : DriverException
    {
        public InvalidValueException(string message) : base(message) { }
        protected InvalidValueException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class MethodNotImplementedException : DriverException
    {
        public MethodNotImplementedException(string method) : base(method + " is not implemented in this driver.") { }
        protected MethodNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class PropertyNotImplementedException : DriverException
    {
        public PropertyNotImplementedException(string property, bool accessorSet)
            : base("Property " + property + (accessorSet ? " write" : " read") + " is not implemented in this driver.") { }
        protected PropertyNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class ActionNotImplementedException : DriverException
    {
        public ActionNotImplementedException(string message) : base(message) { }
        protected ActionNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}

namespace ASCOM.Attributes
{
    /// <summary>The name under which a local server offers a driver class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServedClassNameAttribute : Attribute
    {
        public ServedClassNameAttribute(string servedClassName) { DisplayName = servedClassName; }
        public string DisplayName { get; private set; }
    }
}

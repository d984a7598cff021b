// Stand-in for the PLC runtime's Eclr attributes. On the PLC, [Native] binds a class or struct to
// the runtime and [Managed] marks a member whose body runs as written; here both only mark.
using System;

namespace Eclr
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class NativeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
    public sealed class ManagedAttribute : Attribute
    {
    }
}

/*
 * Three marker attributes with no members, each allowed once per property. Applying one is the
 * whole signal to any code that inspects properties through reflection.
 */
using System;

namespace ToolControlSystem.Wcf
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class IsDbNullable : Attribute
    {
        public IsDbNullable() { }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ExcludeFromUpdateTest : Attribute
    {
        public ExcludeFromUpdateTest() { }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ExcludeFromMatchTest : Attribute
    {
        public ExcludeFromMatchTest() { }
    }
}

/*
 * A run-time licence that only records the licensed type. It rejects a null type with an
 * exception, reports the type's GUID as its licence key and needs no cleanup.
 */
using System;
using System.ComponentModel;

namespace Belvotra.PackMage.ControlLib
{
    internal class ExControlsRuntimeLicense : License
    {
        private Type type;

        internal ExControlsRuntimeLicense(Type type)
        {
            if (type == null)
            {
                throw new NullReferenceException("The licensed type refernce may not be null");
            }
            this.type = type;
        }

        public override void Dispose()
        {
            // 无需处理
        }

        public override string LicenseKey
        {
            get { return type.GUID.ToString(); }
        }
    }
}

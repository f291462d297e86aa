/*
 * Supplies the writer framework with mbox writers by building each from the creation parameters
 * passed in.
 */
using Logger;
using System.Runtime.CompilerServices;


namespace TORTEZA.MboxWriter
{
    public class MboxWriterFactory : Writer.IWriterFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Writer.IWriter CreateInstance(Writer.SysWriterCommon.CreateWriterParams p_objCreateParam)
        {
            // Each call returns a new instance, and the factory keeps no state between calls.
            return new MboxWriterExecution(p_objCreateParam);
        }
    }
}

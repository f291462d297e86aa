// Stands in for ADOX.Catalog (COM "Microsoft ADO Ext. for DDL and Security"), which with the Jet
// OLE DB provider makes MS Access files. Neither exists here, so Create always fails.
using System;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string p_strConnectString)
        {
            throw new NotSupportedException("ADOX and the Jet OLE DB provider are not available here");
        }
    }
}

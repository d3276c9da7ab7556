/*
 * Finds which other establishment a barcode belongs to and returns that establishment's
 * designation.
 */
using System;

namespace BeltaRo
{
    public class CodeBarreCommon
    {
        public CodeBarreCommon()
        {
        }

        public String EstAutreEtablissement(CodeBarre cb)
        {
            // Non-Normal barcodes, a code of -1 and unmatched codes all give "". When several
            // entries match, the first one wins.
            if (cb.TypeCode!=TypeCodeBarre.Normal || cb.CodeEtablissement==-1) return "";
            foreach (AutrePv ap in mySession.AllAutresPV)
            {
                if (cb.CodeEtablissement == ap.IdEtab) return ap.DesignationEtab;
            }
            return "";

        }
    }
}

/*
 * Helpers that span loyalty schemes: a check whether parametres_communs defines exactly one
 * scheme, and the export of a barcode's euro credit as a compressed XML file in the temp folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BeltaRo
{
    public class FideliteCommon
    {
        /// <summary>
        /// True when exactly one distinct non-null TypeFidel exists; a null result or any query
        /// failure surfaces as one generic exception.
        /// </summary>
        public bool FidelisationUnique
        {
            get
            {
                try
                {
                    string SQL = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                    DataRowCollection drc = mySession.Cbdd.GetDataRows(SQL);
                    if (drc == null)
                        throw new Exception("Problème sur la recherche de FidelisationUnique.");
                    return drc.Count == 1;
                }
                catch
                { throw new Exception("Problème sur la recherche de Fidelisation Unique."); }
            }
        }

        public void EnvoyerFidAutrePV(CodeBarre CB, float _eurToAdd)
        {
            using (DataTable dt = new DataTable())
            {
                // The name combines the barcode's establishment code with a timestamp to the
                // second and the .fid extension.
                string path = Names.PATH_TEMP + @"\" + CB.CodeEtablissement.ToString() + "-" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".fid";

                dt.Columns.Add("id", typeof(string));
                dt.Columns.Add("eur", typeof(float));
                dt.Columns.Add("PV", typeof(string));

                /*********
                 * ID
                 * ***** */
                //ID de la ligne
                dt.Rows.Add(new object[] { CB.BarCode, _eurToAdd, CB.CodeEtablissement.ToString() });

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                // The row added above makes this always true; WriteSchema stores the column types
                // with the data, and only the compressed copy is kept.
                if (dt.Rows.Count > 0)
                {
                    ds.WriteXml(path, XmlWriteMode.WriteSchema);
                    GZipCompressor.CompresssFile(path, path + Names.ExtFileCompressed);
                    System.IO.File.Delete(path);
                }

                ds.Dispose();
            }
        }
    }
}

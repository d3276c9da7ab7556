using System;
using System.Collections;
using System.Drawing;

namespace telroNor
{
    /// <summary>
    /// Le WO des écrans telroNor : celui de BeltaRo (badge retour courrier, filtres clients),
    /// plus la couleur du thème, les libellés des colonnes et le journal d'erreurs.
    /// </summary>
    public class WO : BeltaRo.WO
    {
        public static Error _error = Error.WeaponOffice;

        private static Color? _color = null;

        /// <summary>
        /// Couleur du thème "thm_couleur" des paramètres communs (lue une fois).
        /// </summary>
        public static Color mColor
        {
            get
            {
                if (_color == null)
                {
                    int col;
                    if (!Int32.TryParse(Settings.GetValueFromParamCommun("thm_couleur"), out col)) col = -1775119;
                    _color = Color.FromArgb(col);
                }
                return _color.Value;
            }
        }

        /// <summary>
        /// Libellés des colonnes de Clients (chargés par mySession.InitSession).
        /// </summary>
        public static Hashtable tradChampsBDD
        {
            get { return BeltaRo.mySession.Cbdd.tradChampsBDD; }
        }
    }
}

using System.Collections.Generic;

namespace telroNor
{
    /// <summary>
    /// Classe permettant de stocker un couple clé/valeur.
    /// A utiliser notamment pour l'affichage des données dans les contrôles liées aux données.
    /// </summary>
    public class KeyValuePair
    {
        public object m_objKey;
        public string m_strValue;

        public KeyValuePair(object NewKey, string NewValue)
        {
            m_objKey = NewKey;
            m_strValue = NewValue;
        }

        /// <summary>
        /// Returns the value rather than the key, so list controls that display items through
        /// ToString show this text.
        /// </summary>
        public override string ToString()
        {
            return m_strValue;
        }
    }
}

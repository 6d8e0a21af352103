/*
 * Holds one piece of display text in nine languages, each in its own field named by a two-letter
 * language code. The text is either filled with one string for every language or looked up per
 * culture from a resource manager. ToString then picks the field matching the current UI culture,
 * TextEqual compares all nine texts, and LogInfo prints only English unless the text is marked
 * localized.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable, DataContract]
    public class WcfCustomText : ILoggable
    {
        [DataMember, ExcludeFromUpdateTest]
        public int Id { get; set; }
        [DataMember]
        public bool Localized { get; set; }
        [DataMember]
        public string en { get; set; }
        [DataMember]
        public string fr { get; set; }
        [DataMember]
        public string de { get; set; }
        [DataMember]
        public string it { get; set; }
        [DataMember]
        public string pt { get; set; }
        [DataMember]
        public string es { get; set; }
        [DataMember]
        public string ja { get; set; }
        [DataMember]
        public string ko { get; set; }
        [DataMember]
        public string zh { get; set; }

        public WcfCustomText()
        {
        }

        /// <summary>
        /// Puts the same string in all nine fields and marks it not localized, so every UI culture
        /// shows that exact text.
        /// </summary>
        public WcfCustomText(string text)
        {
            Localized = false;
            en = text;
            fr = text;
            de = text;
            it = text;
            pt = text;
            es = text;
            ja = text;
            ko = text;
            zh = text;
        }

        /// <summary>
        /// Chains to the single-text constructor first and then sets the id, so the two
        /// constructors differ only in Id.
        /// </summary>
        public WcfCustomText(int id, string text) : this(text)
        {
            Id = id;
        }

        /// <summary>
        /// Looks the key up once per language. ResourceManager falls back to neutral resources when
        /// a culture has none and returns null for a key found nowhere, so any of these fields can
        /// end up null.
        /// </summary>
        public WcfCustomText(System.Resources.ResourceManager rm, string key)
        {
            Localized = true;
            en = rm.GetString(key, new CultureInfo(Languages.English.ToCultureString()));
            fr = rm.GetString(key, new CultureInfo(Languages.French.ToCultureString()));
            de = rm.GetString(key, new CultureInfo(Languages.German.ToCultureString()));
            it = rm.GetString(key, new CultureInfo(Languages.Italian.ToCultureString()));
            pt = rm.GetString(key, new CultureInfo(Languages.Portuguese.ToCultureString()));
            es = rm.GetString(key, new CultureInfo(Languages.Spanish.ToCultureString()));
            ja = rm.GetString(key, new CultureInfo(Languages.Japanese.ToCultureString()));
            ko = rm.GetString(key, new CultureInfo(Languages.Korean.ToCultureString()));
            zh = rm.GetString(key, new CultureInfo(Languages.Chinese.ToCultureString()));
        }

        public string LogInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{nameof(Id)} = {Id}; ");
            sb.Append($"{nameof(Localized)} = {Localized}; ");
            sb.Append("en = " + en + "; ");
            // Unlocalized text is logged by its English field alone, since the single-text
            // constructor makes all nine fields the same.
            if (Localized)
            {
                sb.Append("fr = " + fr + "; ");
                sb.Append("de = " + de + "; ");
                sb.Append("it = " + it + "; ");
                sb.Append("pt = " + pt + "; ");
                sb.Append("es = " + es + "; ");
                sb.Append("ja = " + ja + "; ");
                sb.Append("ko = " + ko + "; ");
                sb.Append("zh = " + zh + "; ");
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            // Only the two-letter code counts, so "fr-CA" and "fr-FR" both select fr. Any code
            // outside the nine, such as "nl", falls back to en.
            var culture = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            switch (culture) {
                case "fr": return fr;
                case "de": return de;
                case "it": return it;
                case "pt": return pt;
                case "es": return es;
                case "en": return en;
                case "ko": return ko;
                case "ja": return ja;
                case "zh": return zh;
                default: return en;
            }
        }

        /// <summary>
        /// Compares the nine texts with ordinal string equality and ignores Id and Localized. A
        /// null other gives false, and two null fields count as equal.
        /// </summary>
        public bool TextEqual(WcfCustomText other)
        {
            if (other == null)
                return false;

            return
                en == other.en &&
                fr == other.fr &&
                de == other.de &&
                it == other.it &&
                pt == other.pt &&
                es == other.es &&
                ja == other.ja &&
                ko == other.ko &&
                zh == other.zh;
        }
    }
}

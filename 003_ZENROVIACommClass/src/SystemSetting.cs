/*
 * Exposes named string settings through the string indexer inherited from APIIniSetting. Each
 * getter that finds a null or empty entry writes a default back through the indexer before
 * returning, so the first read seeds the missing entry: empty for WebService and WebServicePort, 0
 * for IsAutoGet, PriceType and IsConfiguration, and SFTP for UploadMode. Setters pass the given
 * value to the indexer unchanged.
 */
namespace ZENROVIA.CommClass
{
    public class SystemSetting:TELDARA.IO.Ini.APIIniSetting
    {
        public SystemSetting()
        {

        }
        public string WebService
        {
            get
            {
                // A null entry is rewritten as an empty string, so later reads find an empty entry
                // rather than none; WebServicePort below does the same.
                string value = this["WebService"];
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                    this["WebService"] = value;
                }
              
                return value;
            }
            set
            {
                this["WebService"] = value;
            }
        }
        public string WebServicePort
        {
            get
            {
                string value = this["WebServicePort"];
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                    this["WebServicePort"] = value;
                }
                return value;
            }
            set
            {
                this["WebServicePort"] = value;
            }
        }

        public string IsAutoGet
        {
            get
            {
                string value = this["IsAutoGet"];
                if (string.IsNullOrEmpty(value))
                {
                    // The default 0 is returned directly rather than read back from the indexer.
                    this["IsAutoGet"] = "0";
                    return "0";
                  
                }
                return value;
            }
            set
            {
                this["IsAutoGet"] = value;
            }
        }
        public string PriceType
        {
            get
            {
                string value = this["PriceType"];
                if (string.IsNullOrEmpty(value))
                {
                    this["PriceType"] = "0";
                    return "0";
                }
                return value;
            }
            set
            {
                this["PriceType"] = value;
            }
        }

        public string IsConfiguration
        {
            get
            {
                string value = this["IsConfiguration"];
                if (string.IsNullOrEmpty(value))
                {
                    this["IsConfiguration"] = "0";
                    return "0";

                }
                return value;
            }
            set
            {
                this["IsConfiguration"] = value;
            }
        }

        public string UploadMode
        {
            get
            {
                string value = this["UploadMode"];
                if (string.IsNullOrEmpty(value))
                    this["UploadMode"] = "SFTP";
                // Unlike the other getters, this one reads the entry back after writing the
                // default, so it returns whatever the indexer gives for SFTP.
                return this["UploadMode"];
            }
            set
            {
                this["UploadMode"] = value;
            }
        }

    }
}

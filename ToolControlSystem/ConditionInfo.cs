/*
 * Carries a condition code, the location where it arose and optional details as a data contract,
 * and formats them for developers and for short display.
 */
namespace ToolControlSystem
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ConditionInfo 
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ToolControlSystem.Enums.ConditionCodes Condition { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ToolControlSystem.Enums.ConditionLocations Location { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Details { get; set; }

        /// <summary>
        /// A non-zero condition gives the localized error word, the numeric code and location,
        /// their names, and any details on a new line. For code 5 at location 2 without details
        /// this is "&lt;Error&gt; 5-2: &lt;code name&gt; @ &lt;location name&gt;". A zero condition
        /// gives only the two names and drops the details.
        /// </summary>
        public string DevInfo()
        {
            if (this.Condition != 0)
            {
                return string.Format("{0} {1}-{2}: {3} @ {4}{5}", LocalizedText.GUIStrings.Error, (int)this.Condition, (int)this.Location, this.Condition, this.Location, (this.Details != null) ? "\n" + this.Details : "");
            }
            else
            {
                return this.Condition.ToString() + " @ " + this.Location.ToString();
            }
        }

        /// <summary>
        /// Numeric code in parentheses, then its name, as in "(5) &lt;name&gt;". Location and
        /// details are left out.
        /// </summary>
        public string ShortDisplay
        {
            get
            {
                return string.Format("({0}) {1}", (int)this.Condition, this.Condition);
            }
        }

        public ConditionInfo(ToolControlSystem.Enums.ConditionCodes condition, ToolControlSystem.Enums.ConditionLocations location, string details = null)
        {
            this.Condition = condition;
            this.Location = location;
            this.Details = details;
        }

        /// <summary>
        /// Leaves both enums at zero and Details null.
        /// </summary>
        public ConditionInfo()
        {
        
        }

        public override string ToString()
        {
            return this.DevInfo();
        }



    }
}

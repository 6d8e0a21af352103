/*
 * Carries a user profile with its permission list, plus small records for profile granting and
 * relations and a batch update of granted profiles. Each type writes a log line. ProfilesMatch
 * compares two profiles by name, flags, replacement and the allowed state of each permission this
 * profile holds.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem.Wcf
{
    [Serializable]
    [DataContract]
    public class WcfProfile : ILoggable
    {
        [ExcludeFromUpdateTest, DataMember]
        public int Id { get; set; }
        [DataMember]
        public bool Protected { get; set; }
        [DataMember]
        public string Name { get; set; }
        [ExcludeFromUpdateTest, DataMember]
        public bool Delete { get; set; }
        [ExcludeFromUpdateTest, DataMember]
        public int? ReplacementProfileId { get; set; }
        [DataMember]
        public WcfPermission[] Permissions { get; set; }

        /// <summary>
        /// Permissions are not listed; the replacement id appears only when set.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(Id), Id));
            log.Append("Name = " + Name + "; ");
            log.Append(string.Format("{0} = {1}; ", nameof(Protected), Protected));
            log.Append(string.Format("{0} = {1}; ", nameof(Delete), Delete));
            if (ReplacementProfileId.HasValue)
                log.Append(string.Format("{0} = {1}; ", nameof(ReplacementProfileId), ReplacementProfileId));

            return log.ToString();
        }
        /// <summary>
        /// Names match ignoring case under ordinal rules, so "Admin" equals "ADMIN". A null
        /// Permissions array on either side gives false, even when both are null. The loop walks
        /// only this profile's entries: if this holds A allowed and other holds A allowed plus B
        /// denied, the result is true, and an empty array here matches any non-null array. For
        /// duplicate tasks in other, the first entry found decides. other must not be null.
        /// </summary>
        public bool ProfilesMatch(WcfProfile other)
        {
            if (string.Equals(Name, other.Name, System.StringComparison.OrdinalIgnoreCase) &&
                Protected == other.Protected &&
                Delete == other.Delete &&
                ReplacementProfileId == other.ReplacementProfileId)
            {
                if (other.Permissions == null || Permissions == null)
                {
                    return false;
                }
                //This is all the permissions we have, so if each one we have matches the other, then we have a match!
                foreach (var perm in Permissions)
                {
                    var otherPerm = other.Permissions.FirstOrDefault(p => p.Task == perm.Task);
                    if (otherPerm == null ||
                        otherPerm.Allowed != perm.Allowed)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable]
    [DataContract]
    public class WcfProfileGranting : ILoggable
    {
        [DataMember]
        public int GrantingProfileId { get; set; }
        [DataMember]
        public int TargetProfileId { get; set; }

        public string LogInfo()
        {
            // Prints both ids without labels, granting id first, e.g. "WcfProfileGranting: 3, 7;
            // ".
            return string.Format("{0}: {1}, {2}; ", nameof(WcfProfileGranting), GrantingProfileId, TargetProfileId);
        }
    }

    [Serializable]
    [DataContract]
    public class WcfProfileRelation : ILoggable
    {
        [DataMember]
        public int ProfileID { get; set; }
        [DataMember]
        public int TargetID { get; set; }

        public string LogInfo()
        {
            return string.Format("{0}: {1}, {2}; ", nameof(WcfProfileRelation), ProfileID, TargetID);
        }
    }

    /// <summary>
    /// Uses public fields and no data contract attributes, unlike its sibling types.
    /// </summary>
    public class WcfProfilesGrantingUpdate : ILoggable
    {
        public int ProfileId;
        public WcfProfileGranting[] ProfilesGranted;

        /// <summary>
        /// Lists only each grant's TargetProfileId. A null array skips the section, while an empty
        /// one leaves "ProfilesGranted: " with nothing after it.
        /// </summary>
        public string LogInfo()
        {
            StringBuilder log = new StringBuilder();
            log.Append(string.Format("{0} = {1}; ", nameof(ProfileId), ProfileId));
            if (ProfilesGranted != null)
            {
                log.Append("ProfilesGranted: ");
                foreach (var item in ProfilesGranted)
                {
                    log.Append(string.Format("{0}; ", item.TargetProfileId));
                }
            }

            return log.ToString();
        }
    }
}

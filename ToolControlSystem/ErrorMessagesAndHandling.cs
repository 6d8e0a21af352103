/*
 * Defines the exceptions and serializable error records used to report failed operations.
 * ToolControlException carries a ConditionInfo and builds its Message from that condition's
 * DevInfo text, because the base constructor is given no message. ToolControlValidationException
 * sets the condition code to ValidationFailure, takes the location from its caller, and replaces
 * Message with one line per ValidationError. ValidationError is a data-contract record that
 * formats itself two ways: LogInfo for logs and ToDisplayString for users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;

namespace ToolControlSystem
{
    public class ToolControlException : Exception
    {
        // property:
        public ConditionInfo Condition { get; }

        public string LogInfo()
        {
            return Condition.DevInfo();
        }

        // constructor:
        public ToolControlException(ConditionInfo condition) : base()
        {
            Condition = condition;
        }

        /// <summary>
        /// Computed on every read, so Message always shows the current Condition's DevInfo instead
        /// of the generic text that base() would supply.
        /// </summary>
        public override string Message => LogInfo();
    }
    public class ToolControlValidationException : ToolControlException
    {
        // property
        public List<ValidationError> ValidationErrors { get; }

        // constructors 
        public ToolControlValidationException(ConditionLocations location, List<ValidationError> errors) : base(new ConditionInfo(ConditionCodes.ValidationFailure, location))
        {
            // The caller's list is stored by reference, so items the caller adds or removes later
            // show up in Message.
            ValidationErrors = errors;
        }

        /// <summary>
        /// Errors are joined with Environment.NewLine; with an empty list the text ends right after
        /// the colon and space.
        /// </summary>
        public override string Message => $"Validation Exception @ {Condition.Location}: {string.Join(Environment.NewLine, ValidationErrors.Select(ve => ve.LogInfo()))}"; 
    }

    [DataContract]
    public class ValidationError
    {
        public ValidationError() { }

        public ValidationError(int itemId, ValidationErrorTypes type, FieldTypes field, string violationValue, string? details = null)
        {
            ItemId = itemId;
            Type = type;
            Field = field;
            Details = details;
            ViolationValue = violationValue;
        }
        /// <summary>
        /// For a uniqueness clash on a plain field, Type is forced to NotUnique, UniqueOwnerId
        /// records the other owner's id, and Details stays null.
        /// </summary>
        public ValidationError(int itemId, FieldTypes field, int uniqueOwnerId, string violationValue)
        {
            ItemId = itemId;
            Type = ValidationErrorTypes.NotUnique;
            Field = field;
            UniqueOwnerId = uniqueOwnerId;
            ViolationValue = violationValue;
        }
        /// <summary>
        /// Tag collisions are also NotUnique, with Field fixed to Tag and the kind of collision
        /// kept in its own property.
        /// </summary>
        public ValidationError(int itemId, TagCollisionTypes collisionType, int uniqueOwnerId, string violationValue)
        {
            ItemId = itemId;
            Type = ValidationErrorTypes.NotUnique;
            Field = FieldTypes.Tag;
            TagCollisionType = collisionType;
            UniqueOwnerId = uniqueOwnerId;
            ViolationValue = violationValue;
        }

        [DataMember]
        public ValidationErrorTypes Type { get; set; }
        [DataMember]
        public FieldTypes Field { get; set; }
        [DataMember]
        public string? Details { get; set; }
        [DataMember]
        public int ItemId { get; set; }
        [DataMember]
        public int UniqueOwnerId { get; set; }
        [DataMember]
        public string? ViolationValue { get; set; }
        [DataMember]
        public TagCollisionTypes TagCollisionType { get; set; }

        public string LogInfo()
        {
            // NotUnique entries put the value first and add the owner id. For example, the tag
            // constructor with ItemId 5, value "A1" and owner 7 gives "ItemId=5 value A1 NotUnique
            // for Tag owner=7 ", with a trailing space when Details is null.
            if (Type == ValidationErrorTypes.NotUnique)
            {
                return $"{nameof(ItemId)}={ItemId} value {ViolationValue} {Type} for {Field} owner={UniqueOwnerId} {Details}";
            }
            else
            {
                return $"{nameof(ItemId)}={ItemId} {Type} {Field} {Details} value {ViolationValue}";
            }
        }

        public string ToDisplayString()
        {
            // Enum text comes from TypeDescriptor converters, so any TypeConverter attached to
            // FieldTypes or ValidationErrorTypes decides the wording. The Details line appears
            // only when Details is non-empty, and the last line gives field, type and item id as
            // numbers.
            return $"{TypeDescriptor.GetConverter(typeof(FieldTypes)).ConvertToString(Field)} ({ViolationValue}): {TypeDescriptor.GetConverter(typeof(ValidationErrorTypes)).ConvertToString(Type)}\n" +
                $"{(string.IsNullOrEmpty(Details) ? string.Empty : "   " + Details + "\n")}" + 
                $"   {LocalizedText.GUIStrings.ErrorCode} ({(int)Field}/{(int)Type}/{ItemId})";
        }
    }
}

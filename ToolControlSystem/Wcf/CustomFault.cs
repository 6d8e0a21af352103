/*
 * A data-contract fault payload that carries a ConditionInfo, an optional message and optional
 * validation errors; GetConditionForLog flattens them into one log string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;

namespace ToolControlSystem.Wcf
{
    [DataContract]
    public class CustomFault
    {
        public CustomFault(ConditionInfo condition, ValidationError[] validationErrors = null)
        {
            Condition = condition;
            ValidationErrors = validationErrors;
        }

        public CustomFault() { }

        [DataMember]
        public string? Message { get; set; }

        [DataMember]
        public ConditionInfo Condition { get; set; }

        [DataMember]
        public ValidationError[]? ValidationErrors { get; set; }

        public string GetConditionForLog()
        {
            List<string> strings = new List<string> { Condition.DevInfo(), Message };
            strings.AddRange(ValidationErrors?.Select(e => e.LogInfo()) ?? Enumerable.Empty<string>());
            // Blank entries are dropped, so a missing Message or a null error array adds no empty
            // lines. For example, condition text plus two errors gives three newline-separated
            // lines.
            return string.Join("\n", strings.Where(e => !string.IsNullOrWhiteSpace(e)));
        }
    }
}

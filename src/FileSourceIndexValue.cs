using System;

namespace NorleVio
{
    /// <summary>
    /// Represent an index tracked by a file source
    /// </summary>
    public class FileSourceIndexValue
    {
        /// <summary>
        /// External id of the index from server
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nice display label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// State of the index
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Type of index (for instance "Combo" or "Date").
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Text value to set on the index
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Id to use when this value comes from a list choice (type == "Combo")
        /// </summary>
        public string ValueId { get; set; }

        /// <summary>
        /// Retrieve the nice display value of this index,
        /// depending on its type
        /// </summary>
        /// <returns></returns>
        public string GetDisplayValue()
        {
            // For "Combo" the shown value is the list choice's id rather than its text.
            string retValue = (this.Type == "Combo") ? this.ValueId : this.Value;
            // The literal "Now" on a "Date" index resolves to local time at each call, e.g.
            // "2024-01-05 14:30:00", so two calls may differ.
            retValue = ((this.Type == "Date") && (retValue == "Now")) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : retValue;
            return retValue;
        }

        /// <summary>
        /// Clone this object with a deep copy
        /// </summary>
        /// <returns>A deep copy of this object</returns>
        public FileSourceIndexValue Clone()
        {
            return new FileSourceIndexValue()
            {
                Id = this.Id,
                Label = this.Label,
                State = this.State,
                Type = this.Type,
                Value = this.Value,
                ValueId = this.ValueId
            };
        }
    }
}

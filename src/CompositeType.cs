/*
 * Serializable data contract pairing a flag with a text value, each property simply reading and
 * writing its private backing field.
 */
using System.Runtime.Serialization;

namespace ZdravnaKasaService
{
    [DataContract]
    //Do not modify the following lines of code
    public class CompositeType
    {
        [DataMember]
        public bool BoolValue
        {
            get => boolValue;
            set => boolValue = value;
        }

        [DataMember]
        public string StringValue
        {
            get => stringValue;
            set => stringValue = value;
        }

        /// <summary>
        /// Defaults used by newly constructed instances.
        /// </summary>
        bool boolValue = true;
        string stringValue = "Hello ";
    }
}

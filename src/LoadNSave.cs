/*
 * Carries one Hashtable through .NET custom serialization, saving and restoring it under the key
 * "events".
 */
using System.Collections;

[System.Serializable]
public class LoadNSave : System.Runtime.Serialization.ISerializable
{
	public Hashtable HL;
	
    public LoadNSave()
    {
    }

    public LoadNSave(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
        // This key must match the one written in GetObjectData, or GetValue throws
        // SerializationException.
        HL = (Hashtable)info.GetValue("events", typeof(Hashtable));        
    }

    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
        info.AddValue("events", HL);       
    }
}

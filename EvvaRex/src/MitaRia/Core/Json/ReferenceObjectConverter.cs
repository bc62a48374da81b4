/*
 * Reads objects whose type carries CollectionAttribute from a shared lookup list instead of
 * constructing them. A $ref is resolved through the serializer's reference resolver. Otherwise a
 * code is read and looked up in the collection's static Items list, and the result is registered
 * under any $id so later $ref entries can find it.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Core.Json
{
  public class ReferenceObjectConverter : JsonConverter
  {
    public override bool CanConvert(Type objectType)
    {
      return objectType.GetCustomAttributes(typeof(CollectionAttribute), true).Length > 0;
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      if (reader.TokenType == JsonToken.Null)
        return null;

      string id = string.Empty;
      object value;
      var instance = (CollectionAttribute) objectType.GetCustomAttributes(typeof (CollectionAttribute), true)[0];
      var collection = instance.Collection;
      // FlattenHierarchy lets the lookup find a public static Items property declared on a base
      // class of the collection type.
      var mi = collection.GetProperty("Items", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy);
      var list = (IReferenceObjectList) mi.GetValue(null, Type.EmptyTypes);      
      
      reader.Read();
      if (reader.TokenType == JsonToken.PropertyName && reader.Value.ToString() == "$ref")
      {
        reader.Read();
        value = serializer.ReferenceResolver.ResolveReference(serializer, reader.Value.ToString());
      }
      else
      {
        if (reader.TokenType == JsonToken.PropertyName && reader.Value.ToString() == "$id")
        {
          reader.Read();
          id = reader.Value.ToString();          
        }
        // After the optional $id, the reader moves four tokens and uses that token's value as the
        // lookup code.
        reader.Read();
        reader.Read();
        reader.Read();
        reader.Read();

        var valueCode = reader.Value;
        // Any failure in the lookup is treated as no match and yields null.
        try
        {
          value = list[valueCode];
        }
        catch
        {
          value = null;
        }
      }

      if (value != null && id != string.Empty)
        serializer.ReferenceResolver.AddReference(serializer, id, value);      

      reader.Read();
      return value;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
      throw new NotSupportedException("CustomCreationConverter should only be used while deserializing.");
    }

    public override bool CanWrite
    {
      get { return false; }
    }
  }
}

/*
 * Reads JSON into entity collections and always produces a BindingBag of the target type's first
 * generic argument; writing is switched off.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Core.Json
{
  public class EntityCollectionConverter : JsonConverter
  {
    public override bool CanConvert(Type objectType)
    {
      return typeof (IEntityCollection).IsAssignableFrom(objectType);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      if (reader.TokenType == JsonToken.Null)
        return null;

      // The target type must be generic, or indexing its generic arguments fails.
      System.Type constructedListType = typeof(BindingBag<>).MakeGenericType(objectType.GetGenericArguments()[0]);      
      var list = Activator.CreateInstance(constructedListType);
      if (list == null)
        throw new JsonSerializationException("No object created.");

      // The reader moves six tokens before Populate and one after, so the list is read correctly
      // only when it sits at exactly that position in the input.
      reader.Read();
      reader.Read();
      reader.Read();
      reader.Read();
      reader.Read();
      reader.Read();

      serializer.Populate(reader, list);

      reader.Read();

      return list;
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

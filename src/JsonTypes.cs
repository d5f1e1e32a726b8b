/*
 * Declares value-conversion delegates, token and value-kind codes, and a node interface that work
 * with LitJson's JsonWriter.
 */
using System.Collections;
using System.Collections.Specialized;
using LitJson;

/// <summary>
/// The object-typed importer and exporter delegates are internal. The generic versions are public
/// and name their concrete types.
/// </summary>
internal delegate void ExporterFunc(object obj, JsonWriter writer);

public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

/// <summary>
/// JsonToken includes structural tokens and Null, but JsonType has no member for null.
/// </summary>
public enum JsonToken
{
    None = 0,
    ObjectStart = 1,
    PropertyName = 2,
    ObjectEnd = 3,
    ArrayStart = 4,
    ArrayEnd = 5,
    Int = 6,
    Long = 7,
    Double = 8,
    String = 9,
    Boolean = 10,
    Null = 11,
}

public enum JsonType
{
    None = 0,
    Object = 1,
    Array = 2,
    String = 3,
    Int = 4,
    Long = 5,
    Double = 6,
    Boolean = 7,
}

/// <summary>
/// IJsonWrapper extends both list and dictionary interfaces, so a node can be read by index or by
/// key. The Is, Get and Set members cover every scalar JsonType.
/// </summary>
public interface IJsonWrapper : ICollection, IEnumerable, IList, IDictionary, IOrderedDictionary
{
    bool IsArray { get; }
    bool IsBoolean { get; }
    bool IsDouble { get; }
    bool IsInt { get; }
    bool IsLong { get; }
    bool IsObject { get; }
    bool IsString { get; }

    bool GetBoolean();
    double GetDouble();
    int GetInt();
    JsonType GetJsonType();
    long GetLong();
    string GetString();

    void SetBoolean(bool val);
    void SetDouble(double val);
    void SetInt(int val);
    void SetJsonType(JsonType type);
    void SetLong(long val);
    void SetString(string val);

    string ToJson();
    void ToJson(JsonWriter writer);
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Core
{
    /// <summary>
    /// Turns the JSON text a request sends (the "data" field) into a dynamic object: an object
    /// gives a JObject whose members read as para.name (a missing key reads as null), an array a
    /// JArray. Blank text gives null. Text values stay text (no date parsing). Read through
    /// dynamic (para.name, para["name"], para.list[0], foreach), a value is the plain value a JSON
    /// deserialiser gives: text a string, a whole number an int (long when larger), true/false a bool, null.
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return Plain(Values(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })));
        }

        // A copy whose objects and arrays read their values as plain values.
        private static JToken Values(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return new JsonObject(((JObject)token).Properties().Select(p => new JProperty(p.Name, Values(p.Value))));
                case JTokenType.Array:
                    return new JsonArray(token.Children().Select(Values));
                default:
                    return token;
            }
        }

        /// <summary>A value as its plain value (a whole number that fits as an int); an object or array as it is.</summary>
        internal static object Plain(JToken token)
        {
            object value = token is JValue ? ((JValue)token).Value : token;
            return value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue ? (int)(long)value : value;
        }

        internal static IEnumerable Plains(JArray array) => array.Select(Plain).ToList();

        /// <summary>A form field sent either as an object ({id: …}, {code: …}, {value: …}) or as the plain value: the member
        /// <paramref name="name"/> of an object, else the value itself.</summary>
        public static object Part(object field, string name)
        {
            JObject o = field as JObject;
            return o != null ? o[name] ?? field : field;
        }
    }

    /// <summary>A request object: para.name and para["name"] read the member's plain value; all else is JObject's own.</summary>
    public sealed class JsonObject : JObject
    {
        public JsonObject(object content) : base(content) { }

        protected override DynamicMetaObject GetMetaObject(Expression parameter) => new PlainMeta(parameter, this, base.GetMetaObject(parameter));
    }

    /// <summary>A request array: list[i] and foreach read plain values; all else (Count ...) is JArray's own.</summary>
    public sealed class JsonArray : JArray
    {
        public JsonArray(object content) : base(content) { }

        protected override DynamicMetaObject GetMetaObject(Expression parameter) => new PlainMeta(parameter, this, base.GetMetaObject(parameter));
    }

    internal sealed class PlainMeta : DynamicMetaObject
    {
        private readonly DynamicMetaObject m_Inner;

        public PlainMeta(Expression parameter, JToken value, DynamicMetaObject inner) : base(parameter, BindingRestrictions.Empty, value)
        {
            m_Inner = inner;
        }

        private Expression Token => Expression.Convert(Expression, typeof(JToken));

        private DynamicMetaObject Result(Expression body) => new DynamicMetaObject(body, BindingRestrictions.GetTypeRestriction(Expression, LimitType));

        // The item the key names, through JToken's indexer, as a plain value.
        private DynamicMetaObject Item(Expression key) => Result(Expression.Call(typeof(JsonParser).GetMethod("Plain", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic),
            Expression.Property(Token, "Item", Expression.Convert(key, typeof(object)))));

        public override DynamicMetaObject BindGetMember(GetMemberBinder binder) =>
            Value is JObject ? Item(Expression.Constant(binder.Name)) : m_Inner.BindGetMember(binder);

        public override DynamicMetaObject BindGetIndex(GetIndexBinder binder, DynamicMetaObject[] indexes) =>
            indexes.Length == 1 ? Item(indexes[0].Expression) : m_Inner.BindGetIndex(binder, indexes);

        public override DynamicMetaObject BindConvert(ConvertBinder binder) =>
            Value is JArray && binder.Type == typeof(IEnumerable)
                ? Result(Expression.Call(typeof(JsonParser).GetMethod("Plains", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic), Expression.Convert(Expression, typeof(JArray))))
                : m_Inner.BindConvert(binder);

        public override DynamicMetaObject BindSetMember(SetMemberBinder binder, DynamicMetaObject value) => m_Inner.BindSetMember(binder, value);

        public override DynamicMetaObject BindSetIndex(SetIndexBinder binder, DynamicMetaObject[] indexes, DynamicMetaObject value) => m_Inner.BindSetIndex(binder, indexes, value);

        public override DynamicMetaObject BindInvokeMember(InvokeMemberBinder binder, DynamicMetaObject[] args) => m_Inner.BindInvokeMember(binder, args);

        public override DynamicMetaObject BindBinaryOperation(BinaryOperationBinder binder, DynamicMetaObject arg) => m_Inner.BindBinaryOperation(binder, arg);

        public override DynamicMetaObject BindUnaryOperation(UnaryOperationBinder binder) => m_Inner.BindUnaryOperation(binder);

        public override IEnumerable<string> GetDynamicMemberNames() => m_Inner.GetDynamicMemberNames();
    }
}

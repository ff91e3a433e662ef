using System;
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
    /// JArray. Blank text gives null. Text values stay text (no date parsing). Each value is a
    /// JsonValue, so that it can be used as the callers do: passed where a string is expected,
    /// tested with if/&amp;&amp;/||, and a text value answers the string's own members
    /// (para.name.Replace("'", "''"), int.Parse(para.name)).
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return Values(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }));
        }

        // A copy whose values are JsonValue (JToken.Replace would keep a value equal to the old one).
        private static JToken Values(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return new JObject(((JObject)token).Properties().Select(p => new JProperty(p.Name, Values(p.Value))));
                case JTokenType.Array:
                    return new JArray(token.Children().Select(Values));
                default:
                    return new JsonValue((JValue)token);
            }
        }

        /// <summary>A form field sent either as an object ({id: …}, {code: …}, {value: …}) or as the plain value: the member
        /// <paramref name="name"/> of an object, else the value itself.</summary>
        public static object Part(object field, string name)
        {
            JObject o = field as JObject;
            return o != null ? o[name] ?? field : field;
        }
    }

    /// <summary>A JSON value that reads as its text where a string is expected, as true/false in a condition, and, when it
    /// holds text, answers the members of that string; everything else is JValue's own dynamic behaviour.</summary>
    public sealed class JsonValue : JValue
    {
        public JsonValue(JValue other) : base(other) { }

        public static implicit operator string(JsonValue v) => (string)(JValue)v;

        public static bool operator true(JsonValue v) => Convert.ToBoolean(v.Value);

        public static bool operator false(JsonValue v) => !Convert.ToBoolean(v.Value);

        protected override DynamicMetaObject GetMetaObject(Expression parameter) => new Meta(parameter, this, base.GetMetaObject(parameter));

        private sealed class Meta : DynamicMetaObject
        {
            private readonly DynamicMetaObject m_Value;

            public Meta(Expression parameter, JsonValue value, DynamicMetaObject inner) : base(parameter, BindingRestrictions.Empty, value)
            {
                m_Value = inner;
            }

            // Members the string has go to the text, the rest (Value, Type ...) to the JValue.
            private bool OfString(string name) => ((JValue)Value).Value is string && typeof(string).GetMember(name).Length > 0;

            private DynamicMetaObject AsString() => new DynamicMetaObject(
                Expression.Convert(Expression.Property(Expression.Convert(Expression, typeof(JValue)), "Value"), typeof(string)),
                BindingRestrictions.GetExpressionRestriction(Expression.TypeIs(Expression.Property(Expression.Convert(Expression, typeof(JValue)), "Value"), typeof(string)))
                    .Merge(BindingRestrictions.GetTypeRestriction(Expression, typeof(JsonValue))),
                ((JValue)Value).Value);

            public override DynamicMetaObject BindInvokeMember(InvokeMemberBinder binder, DynamicMetaObject[] args) =>
                OfString(binder.Name) ? binder.FallbackInvokeMember(AsString(), args) : m_Value.BindInvokeMember(binder, args);

            public override DynamicMetaObject BindGetMember(GetMemberBinder binder) =>
                OfString(binder.Name) ? binder.FallbackGetMember(AsString()) : m_Value.BindGetMember(binder);

            public override DynamicMetaObject BindConvert(ConvertBinder binder) => m_Value.BindConvert(binder);

            public override DynamicMetaObject BindBinaryOperation(BinaryOperationBinder binder, DynamicMetaObject arg) => m_Value.BindBinaryOperation(binder, arg);

            public override DynamicMetaObject BindUnaryOperation(UnaryOperationBinder binder) => m_Value.BindUnaryOperation(binder);

            public override IEnumerable<string> GetDynamicMemberNames() => m_Value.GetDynamicMemberNames();
        }
    }
}

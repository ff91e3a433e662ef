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
    /// JArray. Blank text gives null. Text values stay text (no date parsing) and read as strings
    /// too, as the callers use them: para.name.Replace(...), int.Parse(para.name).
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return Text(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }));
        }

        // A copy whose text values are JsonText (JToken.Replace keeps a value equal to the old one).
        private static JToken Text(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return new JObject(((JObject)token).Properties().Select(p => new JProperty(p.Name, Text(p.Value))));
                case JTokenType.Array:
                    return new JArray(token.Children().Select(Text));
                case JTokenType.String:
                    return new JsonText((string)token);
                default:
                    return token;
            }
        }

        /// <summary>A JSON text value that also binds as its string: string members and string parameters.</summary>
        public sealed class JsonText : JValue
        {
            public JsonText(string value) : base(value) { }

            public static implicit operator string(JsonText value) => (string)value.Value;

            protected override DynamicMetaObject GetMetaObject(Expression parameter) => new Meta(parameter, this, base.GetMetaObject(parameter));

            private sealed class Meta : DynamicMetaObject
            {
                private readonly DynamicMetaObject m_Value;

                public Meta(Expression expression, JsonText value, DynamicMetaObject valueMeta) : base(expression, BindingRestrictions.Empty, value)
                {
                    m_Value = valueMeta;
                }

                // The string itself, for members JValue lacks.
                private DynamicMetaObject Text => new DynamicMetaObject(
                    Expression.Convert(Expression.Property(Expression.Convert(Expression, typeof(JValue)), "Value"), typeof(string)),
                    BindingRestrictions.GetTypeRestriction(Expression, typeof(JsonText)), ((JValue)Value).Value);

                public override DynamicMetaObject BindInvokeMember(InvokeMemberBinder binder, DynamicMetaObject[] args) => binder.FallbackInvokeMember(Text, args, m_Value.BindInvokeMember(binder, args));

                public override DynamicMetaObject BindGetMember(GetMemberBinder binder) => binder.FallbackGetMember(Text, m_Value.BindGetMember(binder));

                public override DynamicMetaObject BindConvert(ConvertBinder binder) => m_Value.BindConvert(binder);

                public override DynamicMetaObject BindBinaryOperation(BinaryOperationBinder binder, DynamicMetaObject arg) => m_Value.BindBinaryOperation(binder, arg);

                public override DynamicMetaObject BindUnaryOperation(UnaryOperationBinder binder) => m_Value.BindUnaryOperation(binder);

                public override IEnumerable<string> GetDynamicMemberNames() => m_Value.GetDynamicMemberNames();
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
}

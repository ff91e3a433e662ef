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
    /// JArray. Blank text gives null. A string value also answers the string's own members
    /// (para.name.Replace("'", "''"), para.name.Length), as the callers use them.
    /// </summary>
    public static class JsonParser
    {
        public static dynamic FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            JToken root = (JToken)JsonConvert.DeserializeObject(json);
            if (root.Type == JTokenType.String)
            {
                return new Text((string)root);
            }
            foreach (JValue v in ((root as JContainer)?.Descendants() ?? Enumerable.Empty<JToken>()).OfType<JValue>().Where(t => t.Type == JTokenType.String).ToList())
            {
                // Through a null: Replace keeps a token whose value equals the new one.
                JValue gap = JValue.CreateNull();
                v.Replace(gap);
                gap.Replace(new Text((string)v));
            }
            return root;
        }

        /// <summary>A JSON string value: JValue's dynamic behaviour, plus the members of the string it holds.</summary>
        private sealed class Text : JValue
        {
            public Text(string value) : base(value) { }

            protected override DynamicMetaObject GetMetaObject(Expression parameter) => new Meta(parameter, this, base.GetMetaObject(parameter));

            private sealed class Meta : DynamicMetaObject
            {
                private readonly DynamicMetaObject m_Value;

                public Meta(Expression parameter, Text value, DynamicMetaObject inner) : base(parameter, BindingRestrictions.Empty, value) { m_Value = inner; }

                private DynamicMetaObject AsString() => new DynamicMetaObject(
                    Expression.Convert(Expression.Property(Expression.Convert(Expression, typeof(JValue)), "Value"), typeof(string)),
                    BindingRestrictions.GetTypeRestriction(Expression, typeof(Text)), (string)((Text)Value).Value);

                // Members the string has go to the string, the rest (Value, Type ...) to the JValue.
                private static bool OfString(string name) => typeof(string).GetMember(name).Length > 0;

                public override DynamicMetaObject BindInvokeMember(InvokeMemberBinder binder, DynamicMetaObject[] args) =>
                    OfString(binder.Name) ? binder.FallbackInvokeMember(AsString(), args) : m_Value.BindInvokeMember(binder, args);
                public override DynamicMetaObject BindGetMember(GetMemberBinder binder) =>
                    OfString(binder.Name) ? binder.FallbackGetMember(AsString()) : m_Value.BindGetMember(binder);
                public override DynamicMetaObject BindConvert(ConvertBinder binder) => m_Value.BindConvert(binder);
                public override DynamicMetaObject BindBinaryOperation(BinaryOperationBinder binder, DynamicMetaObject arg) => m_Value.BindBinaryOperation(binder, arg);
                public override DynamicMetaObject BindUnaryOperation(UnaryOperationBinder binder) => m_Value.BindUnaryOperation(binder);
            }
        }
    }
}

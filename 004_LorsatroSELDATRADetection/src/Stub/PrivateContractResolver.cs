/*
 * Json.NET resolver that marks a property writable when it has any setter, public or not, so
 * deserialization can fill internal or private setters; fields and properties without a setter
 * keep the default result.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Lorsatro.SELDATRA.Detection.Stub
{
    internal class PrivateContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            if (!property.Writable)
            {
                var propertyInfo = member as PropertyInfo;
                bool shouldBeWritable = propertyInfo != null && propertyInfo.GetSetMethod(true) != null;

                property.Writable = shouldBeWritable;
            }

            return property;
        }
    }
}

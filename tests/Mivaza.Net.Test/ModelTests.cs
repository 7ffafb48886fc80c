/*
 * Exercises the JSON options that AddApi registers, outside any HTTP call: required and
 * non-nullable properties, enum wire values, and properties left absent. Build resolves
 * JsonSerializerOptionsProvider from a fresh service collection once, and every test shares that
 * one options object.
 */
using System;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Client;
using Mivaza.Net.Extensions;
using Mivaza.Net.Model;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// The converter rules every model rests on, through the JSON options that AddApi registers.
    /// </summary>
    public class ModelTests
    {
        private static readonly JsonSerializerOptions Options = Build();

        /// <summary>
        /// A provider is built only to reach its options. The base address is never contacted,
        /// because no request is made here.
        /// </summary>
        private static JsonSerializerOptions Build()
        {
            var services = new ServiceCollection();
            services.AddApi(options => options.AddApiHttpClients(client => client.BaseAddress = new Uri("http://127.0.0.1/api/v1")));
            return services.BuildServiceProvider().GetRequiredService<JsonSerializerOptionsProvider>().Options;
        }

        [Fact]
        public void AMissingRequiredPropertyOrANullForANonNullableOneIsRefused()
        {
            // CreateRepoOption needs a name, so JSON holding only a description is refused with
            // ArgumentException. A JSON null for Label's id is refused with ArgumentNullException
            // instead.
            Assert.Throws<ArgumentException>(() => JsonSerializer.Deserialize<CreateRepoOption>("{\"description\":\"d\"}", Options));
            Assert.Throws<ArgumentNullException>(() => JsonSerializer.Deserialize<Label>("{\"id\":null,\"name\":\"bug\"}", Options));
        }

        [Fact]
        public void AnEnumIsReadFromAndWrittenBackToItsWireValue()
        {
            // The key Do is read as written, and squash maps to DoEnum.Squash and is written back
            // as squash.
            var option = JsonSerializer.Deserialize<MergePullRequestOption>("{\"Do\":\"squash\"}", Options);
            Assert.Equal(MergePullRequestOption.DoEnum.Squash, option.Do);
            Assert.Contains("\"Do\":\"squash\"", JsonSerializer.Serialize(option, Options));
        }

        [Fact]
        public void AnAbsentPropertyStaysUnsetAndIsNotWritten()
        {
            // IdOption.IsSet tells an absent id from a set one. An unset id is left out of the
            // output, so the JSON reads back unchanged.
            var label = JsonSerializer.Deserialize<Label>("{\"name\":\"bug\"}", Options);
            Assert.False(label.IdOption.IsSet);
            Assert.Equal("{\"name\":\"bug\"}", JsonSerializer.Serialize(label, Options));
        }
    }
}

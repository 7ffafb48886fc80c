/*
 * Checks three client helpers on their own, without HTTP or dependency injection: how
 * ParameterToString turns values into query text, how the Accept and Content-Type pickers choose
 * among offered media types, and how the two date converters read the date forms a server sends.
 * Each test calls the helper or JsonSerializer directly.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Mivaza.Net.Client;
using Xunit;

namespace Mivaza.Net.Test
{
    public class ClientUtilsTests
    {
        [Fact]
        public void ParameterToStringWritesDatesListsAndBools()
        {
            // A UTC DateTime is written in round-trip form with seven fractional digits and a
            // trailing Z, so whole seconds still show .0000000.
            Assert.Equal("2024-05-06T07:08:09.0000000Z", ClientUtils.ParameterToString(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc)));
            // A list is joined with commas and no added spaces, and the space inside an item is
            // kept as it is rather than encoded here.
            Assert.Equal("bug,help wanted", ClientUtils.ParameterToString(new List<string> { "bug", "help wanted" }));
            // Booleans come out in lower case, unlike bool.ToString(), which gives True and False.
            Assert.Equal("true", ClientUtils.ParameterToString(true));
            Assert.Equal("false", ClientUtils.ParameterToString(false));
        }

        [Fact]
        public void HeaderSelectionPrefersJson()
        {
            // JSON wins whenever it is offered, whatever its position. A single offered type is
            // passed through unchanged, and an empty call gives null.
            Assert.Equal("application/json", ClientUtils.SelectHeaderAccept("text/html", "application/json"));
            Assert.Equal("text/html", ClientUtils.SelectHeaderAccept("text/html"));
            Assert.Null(ClientUtils.SelectHeaderAccept());
            // The same rule holds for content types. A +json type such as merge-patch counts as
            // JSON and is chosen over multipart.
            Assert.Equal("application/merge-patch+json", ClientUtils.SelectHeaderContentType("multipart/form-data", "application/merge-patch+json"));
            Assert.Equal("multipart/form-data", ClientUtils.SelectHeaderContentType("multipart/form-data"));
            Assert.Null(ClientUtils.SelectHeaderContentType());
        }

        [Fact]
        public void DateConvertersReadTheServerDateForms()
        {
            var options = new JsonSerializerOptions();
            // Both converters are registered because DateTime and DateTime? are separate types to
            // System.Text.Json.
            options.Converters.Add(new DateTimeJsonConverter());
            options.Converters.Add(new DateTimeNullableJsonConverter());
            var expected = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

            Assert.Equal(expected, JsonSerializer.Deserialize<DateTime>("\"2024-05-06T07:08:09Z\"", options));
            // An offset is folded into UTC: 09:08:09+02:00 is 07:08:09Z, and the Kind check below
            // confirms that the result is marked Utc.
            Assert.Equal(expected, JsonSerializer.Deserialize<DateTime>("\"2024-05-06T09:08:09+02:00\"", options));
            // Six fractional digits, .123456 seconds, make 1,234,560 ticks of 100 ns, hence
            // AddTicks(1234560).
            Assert.Equal(expected.AddTicks(1234560), JsonSerializer.Deserialize<DateTime>("\"2024-05-06T07:08:09.123456Z\"", options));
            // A bare date reads as midnight. Assert.Equal on DateTime compares ticks only and
            // ignores Kind, so this does not pin the Kind of a date-only value.
            Assert.Equal(new DateTime(2024, 5, 6), JsonSerializer.Deserialize<DateTime>("\"2024-05-06\"", options));
            Assert.Equal(DateTimeKind.Utc, JsonSerializer.Deserialize<DateTime>("\"2024-05-06T09:08:09+02:00\"", options).Kind);
            Assert.Equal(expected, JsonSerializer.Deserialize<DateTime?>("\"2024-05-06T07:08:09Z\"", options));
            Assert.Null(JsonSerializer.Deserialize<DateTime?>("null", options));
            // Unreadable text must surface as JsonException, not as a default date.
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<DateTime>("\"yesterday\"", options));
        }
    }
}

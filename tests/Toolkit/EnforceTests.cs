/*
 * Checks that each failing Enforce guard throws an ArgumentException, or a type derived from it,
 * whose message holds the expected text, and that a passing guard returns its argument.
 */
using System;
using Lorsatro;
using Xunit;

namespace Tests.Toolkit
{
    /// <summary>
    /// A failing Enforce check throws its own message, read from the EnforceRes resources.
    /// </summary>
    public class EnforceTests
    {
        [Fact]
        public void FailingChecks_ThrowArgumentExceptionWithResourceMessage()
        {
            // ThrowsAny also accepts derived types such as ArgumentNullException.
            var notNull = Assert.ThrowsAny<ArgumentException>(() => Enforce.NotNull<object>(null));
            Assert.Contains("should not be null", notNull.Message);

            var notEmpty = Assert.ThrowsAny<ArgumentException>(() => Enforce.NotEmpty(""));
            Assert.Contains("should not be empty", notEmpty.Message);

            // A whitespace-only string gets the same empty message as an empty one.
            var blank = Assert.ThrowsAny<ArgumentException>(() => Enforce.NotEmptyOrWhiteSpace("  "));
            Assert.Contains("should not be empty", blank.Message);

            Assert.Equal("ok", Enforce.NotEmptyOrWhiteSpace("ok"));
        }
    }
}

/*
 * Checks that GetDescription returns an enum member's Description attribute, falls back to the
 * member name without one, and gives an empty string for null.
 */
using System.ComponentModel;
using Xunit;

namespace Common.Tests
{
    public class TypeHelperTests
    {
        private enum Shift
        {
            [Description("Day shift")]
            Day,
            Night
        }

        [Fact]
        public void GetDescriptionFallsBackToTheName()
        {
            Assert.Equal("Day shift", TypeHelper.GetIns().GetDescription(Shift.Day));
            Assert.Equal("Night", TypeHelper.GetIns().GetDescription(Shift.Night));
            Assert.Equal("", TypeHelper.GetIns().GetDescription<object>(null));
        }
    }
}

/*
 * Calls each value converter directly with the invariant culture and checks its output for
 * typical, empty and null inputs.
 */
using System.Globalization;
using LANTAVO.Converter;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Every converter here is called with target type object and a null parameter.
        /// </summary>
        static object Convert(IValueConverter converter, object value) => converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        [Fact]
        public void ConvertersDecideWhatIsShownAndEnabled()
        {
            Assert.Equal(true, Convert(new StringToBoolConverter(), "<p>conseil</p>"));
            Assert.Equal(false, Convert(new StringToBoolConverter(), ""));
            Assert.Equal(false, Convert(new StringToBoolConverter(), null));

            Assert.Equal(false, Convert(new BooleanNegateConverter(), true));
            Assert.Equal(true, Convert(new BooleanNegateConverter(), false));

            // A count of 3 must give true; 0 and null must give false.
            Assert.Equal(true, Convert(new MultiTriggerConverter(), 3));
            Assert.Equal(false, Convert(new MultiTriggerConverter(), 0));
            Assert.Equal(false, Convert(new MultiTriggerConverter(), null));

            Assert.Equal(true, Convert(new EmailValidatorConverter(), "julie@lantavo.example"));
            // An address whose domain has no dot must fail, and so must one with a space in place
            // of the @.
            Assert.Equal(false, Convert(new EmailValidatorConverter(), "julie@lantavo"));
            Assert.Equal(false, Convert(new EmailValidatorConverter(), "julie lantavo.example"));
            Assert.Equal(false, Convert(new EmailValidatorConverter(), null));
        }

        [Fact]
        public void EachFoodColourGetsItsOwnDot()
        {
            var converter = new NutrimentColorConverter();
            var green = (Color)Convert(converter, "green");
            var orange = (Color)Convert(converter, "orange");
            var red = (Color)Convert(converter, "red");

            // Only the dominant colour channels are compared, so the exact shades are not fixed by
            // the test. An unknown name such as blue must give Color.Default.
            Assert.True(green.G > green.R);
            Assert.True(red.R > red.G);
            Assert.True(orange.R > orange.B && orange.G > orange.B);
            Assert.NotEqual(orange, red);
            Assert.Equal(Color.Default, Convert(converter, "blue"));
        }
    }
}

/*
 * Checks that each of Person's three setters raises exactly one PropertyChanged, in assignment
 * order and named after its property, and that each setter stores its value.
 */
using System.Collections.Generic;
using Xunit;

namespace XamGridCheckBoxSelector.Tests
{
    public class PersonTests
    {
        [Fact]
        public void ChangesAreAnnouncedUnderTheGridsColumnKeys()
        {
            // Set before anyone listens, which must not throw.
            Person person = new Person() { Id = 1, LastName = "Doe", Age = 2 };
            List<string> names = new List<string>();
            person.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            person.Id = 4;
            person.LastName = "Smith";
            person.Age = 23;

            // Sequence equality, so an extra, missing or reordered notification fails the test.
            Assert.Equal(new[] { "Id", "LastName", "Age" }, names);
            Assert.Equal(4, person.Id);
            Assert.Equal("Smith", person.LastName);
            Assert.Equal(23, person.Age);
        }
    }
}

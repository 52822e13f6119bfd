/*
 * Plain data for one household member, holding only a name.
 */
namespace Preppy_Mobile.Model
{
    public class Person
    {
        public string name { get; set; }
    }
}

/*
 * One amount of water kept; WaterCalculation sums amountInLiter over all entries.
 */
namespace Preppy_Mobile.Model
{
    public class Water
    {
        public double amountInLiter { get; set; }
    }
}

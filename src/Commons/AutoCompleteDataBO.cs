/*
 * Value and text pair; GetFeeType fills it with a fee type's id and name.
 */
namespace Commons
{
    public class AutoCompleteDataBO
    {
        public string DataValue { get; set; }
        public string DataText { get; set; }
    }
}

/*
 * Difficulty levels numbered from Easy as 1 up to Crazy as 5.
 */
namespace DataSet
{
    public class literalDataSet
    {
        public enum DifficultyType
        {
            Easy = 1,
            Normal,
            Hard,
            VeryHard,
            Crazy
        }
    }
}

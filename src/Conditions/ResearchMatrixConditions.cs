namespace Conditions
{
    /// <summary>
    /// Which of the research matrix's nine pages are open: page n opens at lab level n + 1, the
    /// level the research screen shows (every 10 exp is one level, starting at 1).
    /// </summary>
    public class ResearchMatrixConditions : ConditionsBase
    {
        public override bool GetConditions(int id)
        {
            return _userData.forceData.labExp / 10 + 1 > id;
        }
    }
}

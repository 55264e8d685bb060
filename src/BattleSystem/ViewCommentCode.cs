namespace BattleSystem
{
    /// <summary>
    /// Win comments per language in UnitDataSet.winComm, read as winComm[TextResource.iMode(n,
    /// COUNT)].
    /// </summary>
    public class ViewCommentCode
    {
        public enum Wow { 勝利1, 勝利2, 勝利3, COUNT }
    }
}

/// <summary>What the treatment screen heals: a unit, a division, or all of them, at a rate with its cost.</summary>
public interface IHealControl
{
	int GetHealthCost(float per);
	void Heal(float per);
}

/*
 * Receives a bound value through one method per type: int, float or string.
 */
namespace LordaRel
{
	public interface IBindingReceiver
	{
		void UpdateIntBindValue(int val);
		void UpdateFloatBindValue(float val);
		void UpdateStringBindValue(string val);
	}
}

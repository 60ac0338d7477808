/*
 * Declares a component holding a settable string Id, which ISkillEffectType extends.
 */
namespace Lorrorio.SabersEdge.Data
{
	public interface IComponent
	{
		string Id { get; set; }
	}
}

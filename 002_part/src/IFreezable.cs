/*
 * Entity implements Defrost by re-enabling the component it disabled on freezing.
 */
namespace AssemblyCSharp {
	public interface IFreezable {
		void Defrost();
	}
}

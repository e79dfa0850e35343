/*
 * Abstract base for mementos: subclasses return a stored T from Get.
 */
namespace IS.Gantt.Controller
{
	public abstract class Memento<T>
	{
		public abstract T Get();

		protected Memento() { }
		public Memento(T source) { }
	}
}

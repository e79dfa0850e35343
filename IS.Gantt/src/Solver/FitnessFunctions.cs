/*
 * Names the solver's two fitness-function choices; linear is the default value.
 */
namespace IS.Gantt.Solver
{
	public enum FitnessFunctions
	{
		linear,
		squared
	}
}

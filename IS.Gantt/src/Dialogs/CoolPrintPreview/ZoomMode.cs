/*
 * Lists the zoom modes a print preview can select, including a custom one.
 */
namespace IS.Gantt.Dialogs.CoolPrintPreview
{
	internal enum ZoomMode
	{
		ActualSize,
		FullPage,
		PageWidth,
		TwoPages,
		Custom
	}
}

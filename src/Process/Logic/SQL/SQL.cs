/*
 * Declares one part of the partial SQL class, with a public constructor that does nothing.
 */
using System.Windows.Forms;


namespace SyleLor.Process.Logic.SQL
{
	#region SQL语句处理
	internal partial class SQL
	{
		public SQL()
		{
		}
	}
	#endregion
}

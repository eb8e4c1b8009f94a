using System.ComponentModel;
using System.Diagnostics;

namespace MelveNia.Forms {
	/// <summary>
	/// GkColumnHeader がどのような領域にあるかを示します。位置が分からない場合は、
	/// GkListView.HitTest(System.Drawing.Point) メソッドを呼び出して、
	/// GkColumnHeaderHitTestInfo を取得してください。
	/// </summary>
	[TypeConverter(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
	[global::System.Diagnostics.DebuggerDisplay("{ToString()}")]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class GkColumnHeaderHitTestInfo {
		/// <summary>
		/// The column under the point. It may be null, and ToString shows null as -1.
		/// </summary>
		GkColumnHeader _column;
		/// <summary>
		/// The column whose divider the point is on. It can differ from _column when the point is
		/// on a divider, and may be null.
		/// </summary>
		GkColumnHeader _resize;
		GkColumnHeaderHitTestLocations _location;

		/// <summary>
		/// GkColumnHeaderHitTestInfo クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="column">GkColumnHeader がどの場所に位置するかを表す GkColumnHeader。</param>
		/// <param name="resize">
		/// 指定した位置が属しているカラムヘッダの GkColumnHeader。
		/// たとえば、<paramref name="column"/> の右の区切り線上にある場合、
		/// この値は <paramref name="column"/> の右の区切り線に属している GkColumnHeader となります。
		/// </param>
		/// <param name="location">
		/// GkColumnHeader がどのような領域にあるかを表す GkColumnHeaderHitTestLocations 値の 1 つ。
		/// </param>
		protected internal GkColumnHeaderHitTestInfo(GkColumnHeader column, GkColumnHeader resize, GkColumnHeaderHitTestLocations location) {
			// Only this assembly or a subclass creates instances. The values are fixed after
			// construction.
			_column = column;
			_resize = resize;
			_location = location;
		}

		/// <summary>
		/// GkColumnHeader がどの場所に位置するかを表す GkColumnHeader を取得します。
		/// </summary>
		public virtual GkColumnHeader Column {
			get { return _column; }
		}

		/// <summary>
		/// 指定した位置が属しているカラムヘッダの GkColumnHeader を取得します。
		/// たとえば、<see cref="GkColumnHeaderHitTestInfo.Column"/> の右の区切り線上にある場合、
		/// この値は <see cref="GkColumnHeaderHitTestInfo.Column"/> の右の区切り線に属している
		/// GkColumnHeader となります。
		/// </summary>
		public virtual GkColumnHeader Resize {
			get { return _resize; }
		}

		/// <summary>
		/// GkColumnHeader がどのような領域にあるかを表す GkColumnHeaderHitTestLocations 値の 1 つを取得します。
		/// </summary>
		public virtual GkColumnHeaderHitTestLocations Location {
			get { return _location; }
		}

		/// <summary>
		/// 現在の文字列を文字列形式で表します。
		/// </summary>
		/// <returns>現在の文字列を表す文字列。</returns>
		public override string ToString() {
			// Index -1 stands for no column, so a miss is still printable.
			int column = _column == null ? -1 : _column.Index;
			int resize = _resize == null ? -1 : _resize.Index;
			return string.Format("Column = {0}, Resize = {1}, Location {2}", column, resize, _location);
		}
	}
}

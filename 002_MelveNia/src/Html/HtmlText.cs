/*
 * Holds a raw text string as a node in the HTML tree. Its HTML output is escaped unless the parent
 * node turns escaping off, its XHTML output is always escaped, and ToString returns the text
 * unchanged.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
    /// <summary>
    /// HTMLの要素を表すオブジェクトを作成す
    /// る場合に使用します
    /// </summary>
    [ComVisible(false)]
    public  class HtmlText : HtmlNode
    {
        private string  _text;

        public HtmlText( string text )
        {
            this._text = text;
        }

        /// <summary>
        /// 要素のノード値を取得、または設定
        /// します
        /// </summary>


        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                this._text = value;
            }
        }

        /// <summary>
        /// 特殊文字のエスケープをしないかど
        /// うかを取得します
        /// </summary>
        internal bool NoEscaping
        {
            get
            {
                // A node with no parent is escaped; otherwise it follows the parent's setting, so
                // the same text can render differently once it is attached to another node.
                return this.Parent != null && this.Parent.NoEscaping;
            }
        }

        /// <summary>
        /// 要素のHTML値を取得します
        /// </summary>
        public override string HTML
        {
            get
            {
                if (!this.NoEscaping)
                    return HtmlEncoder.EncodeValue(this.Text);
                return this.Text;
            }
        }

        /// <summary>
        /// 要素のXHTML値を取得します
        /// </summary>
        public override string XHTML
        {
            get
            {
                // Unlike HTML, this ignores NoEscaping, so text under a no-escape parent is still
                // encoded here.
                return HtmlEncoder.EncodeValue(this.Text);
            }
        }

        /// <summary>
        /// 文字列形式へ変換します
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}

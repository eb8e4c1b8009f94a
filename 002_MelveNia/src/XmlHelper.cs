using System;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using MelveNia.Net;
using MelveNia.NicoVideo;

namespace MelveNia
{
    /// <summary>
    /// XmlReader, XmlWriter を便利にするクラスです。
    /// </summary>
    [ComVisible(false)]
    public static class XmlHelper
    {
        #region ReadEndElementInvoker

        /// <summary>
        /// XmlReader の開始要素を読み取り、<see cref="ReadEndElementInvoker"/>を返します。
        /// </summary>
        /// <param name="reader">開始要素を読み取る XmlReader</param>
        /// <returns>
        /// このメソッドを実装するために用意された読み取り用控えめ構造体のインスタンス
        /// </returns>
        public static ReadEndElementInvoker ReadStartElement(XmlReader reader)
        {
            // 親要素の終了タグを見るこのメソッドでは事前に取得しておく
            XmlHelper.SkipWhitespace(reader);

            // 開始要素を取得
            var isEmpty = reader.IsEmptyElement;
            // IsEmptyElement must be captured before this call. Afterwards the reader has moved
            // past the start tag, and the flag describes the next node.
            reader.ReadStartElement();
            
            // Empty 要素ならここから先は終了要素はない
            if (isEmpty)
            {
                // An empty element has no end tag, so the invoker gets no reader and its Dispose
                // does nothing.
                return new ReadEndElementInvoker();
            }
            // not Empty ならここから先に終了要素がある
            else
            {
                // XmlReader を次のマークアップへ移動する。
                XmlHelper.SkipWhitespace(reader);
                // When disposed, the invoker skips unread child elements and consumes this
                // element's end tag, so the caller may stop reading early.
                return new ReadEndElementInvoker(reader);
            }
        }

        /// <summary>
        /// XmlReader の開始要素を確認し読み取り、<see cref="ReadEndElementInvoker"/>を返します。
        /// </summary>
        /// <param name="reader">開始要素を読み取る XmlReader</param>
        /// <param name="name">[名前空間にある] ノードの名前を含む String。</param>
        /// <returns>
        /// このメソッドを実装するために用意された読み取り用控えめ構造体のインスタンス
        /// </returns>
        public static ReadEndElementInvoker ReadStartElement(XmlReader reader, String name)
        {
            // 親要素の終了タグを見るこのメソッドでは事前に取得しておく
            XmlHelper.SkipWhitespace(reader);

            // 開始要素を取得
            var isEmpty = reader.IsEmptyElement;
            // Throws XmlException if the current element's name differs from name. By that point
            // the reader has only skipped whitespace.
            reader.ReadStartElement(name);

            // Empty 要素ならここから先は終了要素はない
            if (isEmpty)
            {
                return new ReadEndElementInvoker();
            }
            // not Empty ならここから先に終了要素がある
            else
            {
                // XmlReader を次のマークアップへ移動する。
                XmlHelper.SkipWhitespace(reader);
                return new ReadEndElementInvoker(reader);
            }
        }

        /// <summary>
        /// 呼び出し元の <see cref="ReadEndElementInvoker"/> が 
        /// <see cref="System.IDisposable.Dispose"/>されるか、
        /// <see cref="IDisposable"/> ステートメントによって破棄される場合に
        /// <see cref="IDisposable.Dispose"/>メソッドを呼び出す読み取り用控えめ構造体
        /// </summary>
        [ComVisible(false)]
        public struct ReadEndElementInvoker : IDisposable
        {
            /// <summary>
            /// This is a struct, so the flag guards only the copy that Dispose is called on.
            /// Dispose the instance held by the using statement, not copies of it.
            /// </summary>
            private bool _disposing; // = false; 代入は既定値処理により暗黙的に行われる。
            private XmlReader _reader;

            /// <summary>
            /// <see cref="ReadEndElementInvoker"/> クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="reader"></param>
            public ReadEndElementInvoker(XmlReader reader)
            {
                _reader = reader;
                _disposing = false;
            }

            /// <summary>
            /// オブジェクトが実行する終了処理が、すでに行われているかどうかを示す値を
            /// 取得します。
            /// </summary>
            [Browsable(false)]
            public Boolean Disposing
            {
                get
                {
                    return _disposing;
                }
            }

            #region IDisposable メンバ

            void IDisposable.Dispose()
            {
                if (!_disposing)
                {
                    if (_reader != null)
                    {
                        // Unread elements and the whitespace between them are skipped. Any other
                        // node left before the end tag reaches ReadEndElement as it is.
                        while (_reader.NodeType == XmlNodeType.Element || _reader.NodeType == XmlNodeType.Whitespace)
                        {
                            _reader.Skip();
                        }

                        // 終端ノードなら尽きているので終了要素がない
                        // 親ノードの終端であればここで取れる
                        if (XmlNodeType.None != _reader.NodeType)
                        {
                            _reader.ReadEndElement();
                        }
                        // Leaves the reader on the next markup, so the parent's following
                        // ReadStartElement or end-tag check sees a real node.
                        XmlHelper.SkipWhitespace(_reader);
                        _reader = null;
                    }
                    _disposing = true;
                    GC.SuppressFinalize(this);
                }
            }

            #endregion
        }

        #endregion

        #region WriteEndElementInvoker

        /// <summary>
        /// XmlWriter への新しいオブジェクトの書き込みを開始し、
        /// 呼び出し元の <see cref="WriteEndElementInvoker"/> が 
        /// <see cref="System.IDisposable.Dispose"/>されるか、
        /// <see cref="IDisposable"/> ステートメントによって破棄される場合に
        /// <see cref="IDisposable.Dispose"/>メソッドを呼び出す書き込み用控えめ構造体を返します。
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="name">[名前空間にある] ノードの名前を含む String。</param>
        /// <returns>
        /// このメソッドを実装するために用意された書き込み用控えめ構造体のインスタンス
        /// </returns>
        public static WriteEndElementInvoker WriteStartElement(XmlWriter writer, String name)
        {
            // Each call must be matched by disposing its invoker. Nested using blocks close
            // elements in reverse order, as XmlWriter requires.
            writer.WriteStartElement(name);
            return new WriteEndElementInvoker(writer);
        }

        /// <summary>
        /// 呼び出し元の <see cref="WriteEndElementInvoker"/> が 
        /// <see cref="System.IDisposable.Dispose"/>されるか、
        /// <see cref="IDisposable"/> ステートメントによって破棄される場合に
        /// <see cref="IDisposable.Dispose"/>メソッドを呼び出す書き込み用控えめ構造体
        /// </summary>
        [ComVisible(false)]
        public struct WriteEndElementInvoker : IDisposable
        {
            private bool _disposing; // = false; 代入は既定値処理により暗黙的に行われる。
            private XmlWriter _writer;

            /// <summary>
            /// <see cref="WriteEndElementInvoker"/> クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="writer"></param>
            public WriteEndElementInvoker(XmlWriter writer)
            {
                _writer = writer;
                _disposing = false;
            }

            /// <summary>
            /// オブジェクトが実行する終了処理が、すでに行われているかどうかを示す値を
            /// 取得します。
            /// </summary>
            [Browsable(false)]
            public Boolean Disposing
            {
                get
                {
                    return _disposing;
                }
            }

            #region IDisposable メンバ

            void IDisposable.Dispose()
            {
                if (!_disposing)
                {
                    if (_writer != null)
                    {
                        // Closes the element most recently opened on the writer. That is this
                        // invoker's element only when inner invokers were disposed first.
                        _writer.WriteEndElement();
                        _writer = null;
                    }
                    _disposing = true;
                    GC.SuppressFinalize(this);
                }
            }

            #endregion
        }

        #endregion

        #region プライベート

        public static void SkipWhitespace(XmlReader reader)
        {
            // Only Whitespace nodes are skipped; SignificantWhitespace, comments and text stop the
            // loop. On a whitespace node, Skip just moves to the next node.
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }
        }
        
        #endregion
    }
}

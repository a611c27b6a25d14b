#region Using Directives



using System;

using System.Text;

using System.Collections;



using LorbeRio.Logger;

using LorbeRio.Common.Lib;

using LorbeRio.Common.Lib.DataElement;



#endregion





namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence

{

/// <summary>

/// PersonIdentificationCodeSequence 0040,1101

/// </summary>

public  class Collection

{

	//===============================================================

	public  Item this[int index]

	{

		get

		{

			//	Validity check of the specified index

			if( index<0 || index>=m_Items.Count )

			{

				string strMsg = string.Format( "Sequence PersonIdentificationCodeSequence element #{0} does not exist",

					index.ToString() );

                throw new ArgumentOutOfRangeException( "index", index, strMsg );

			}



			return (Item)m_Items[ index ];

		}

		set

		{

			//	指定された index の有効性チェック

			if( index<0 || index>=m_Items.Count )

			{

				string strMsg = string.Format( "Sequence PersonIdentificationCodeSequence element #{0} does not exist",

					index.ToString() );

                throw new ArgumentOutOfRangeException( "index", index, strMsg );

			}



		    // Replaces only an existing slot; the setter cannot grow the collection, so use Append
		    // for new items.
		    m_Items[ index ] = value;

		    return ;

		}



	}///	End of [Property] this



	public Mandatories Mandatory

	{

		get

		{

			return m_Mandatory;

		}

		set

		{

			m_Mandatory = value;

		}

	}///	End of [Property] Mandatory





	#region 追加処理



	/// <summary>

	/// 新しい Item クラスを作成し、

	/// this コレクションクラスに登録します

	/// </summary>

	public Item Append()

	{

        Item newItem = new Item();

		return this.Append( newItem );

	}///	End of メソッド 新しい Item クラスを作成し、

	///							  this コレクションクラスに登録します





	/// <summary>

	/// 指定された value を Item オブジェクトのコレクション

	/// に追加し、追加した value を返却します。

	/// </summary>

	public Item Append( Item value )

	{

		// No null or duplicate check: the same Item instance may be added more than once, and a
		// null entry makes Dump, Write and Validate fail.
		m_Items.Add( value );



		return value;

	}///	End of メソッド 指定された value を Item オブジェクトの

	///				         コレクションに追加し、追加した value を返却します。



	#endregion





	#region ユーティリティメソッド



	/// <summary>

	/// this コレクションのカウント数を返却します。

	/// </summary>

	public int Count

	{

		get

		{

			return m_Items.Count;

		}

	}///	End of メソッド this コレクションのカウント数を返却します。





	#endregion





	#region ダンプ

	/// <summary>

	/// PersonIdentificationCodeSequence コレクションのフィールド

	/// の内容をダンプ用文字列として返却します。

	/// </summary>

	public string Dump( string margin )

	{

		try

		{

			//	バッファを格納する変数の宣言

			StringBuilder buffer = new StringBuilder();



			//	タイトル情報を出力

			buffer.Append( margin + "PersonIdentificationCodeSequence\r\n" );



			//	全ての Item のフィールドの情報の出力

			int index = 0;

			foreach( Item item in m_Items )

			{

				// The heading uses the index before it is incremented, so items are numbered from
				// 0.
				buffer.Append( margin + "  " + "Item " + index.ToString() + "\r\n" );

				++index;

				buffer.Append( margin + "  " + item.Dump( margin + "    " ) );

			}///	Dump　全ての Item のフィールドの情報の出力



			//	バッファデータを文字列として返却

			return buffer.ToString();

		}

		catch( Exception eX )

		{

			// Dump must not throw to diagnostic callers, so any failure is logged and a marker
			// string is returned instead.
			if( LogInfo.Subsystem.CheckLevel( LogLevel.Error ) )

			{

				LogMsg.Error( LogInfo.Subsystem, eX );

			}



			return "*** Dump Error ***";

		}

	}///	End of メソッド Dump

	#endregion





	#region 属性値のセットの妥当性チェック

	/// <summary>

	/// 属性値のセットの妥当性チェックを行います。

	/// </summary>

	public void Validate()

	{

		int nNumber = m_Items.Count;

		for (int nIndex=0; nIndex<nNumber; ++nIndex)

		{

			// Goes through the indexer, which rechecks bounds; nNumber is taken once, so items
			// must not be removed by an item's Validate.
			this [nIndex].Validate();

		}///	for (int nIndex=0; nIndex<nNumber; ++nIndex)

	}///	End of メソッド 属性値のセットの妥当性チェック





	#endregion



	//===============================================================

	#region 読み込み

	/// <summary>

	/// 入力シーケンスの読み込みを行う。

	/// </summary>

	public void Read

	(

		SQ inputSq

	)

	{

		//	各要素の読み込み

		foreach (Sequence eachSqSq in inputSq)

		{

			Item eachItem = new Item();

			// An exception here leaves the items read so far in the collection, because each is
			// added only after its own Read succeeds.
			eachItem.Read( eachSqSq );



			// Read appends to whatever is already held; call Clear first to replace the contents
			// rather than accumulate.
			m_Items.Add( eachItem );

		}///	foreach (Sequence eachSqSq in inputSq)



		return;

	}///	End of メソッド 入力シーケンスの読み込みを行う。





	#endregion



	//===============================================================

	#region 	書き込み

	/// <summary>

	/// 出力シーケンスを書き込む。

	/// </summary>

	public void Write

	(

		SQ outputSq

	)

	{

		//	各アイテムの書き込み

		foreach (Item eachItem in m_Items)

		{

			eachItem.Write( outputSq );

		}///	foreach (Item eachItem in m_Items)





		return;

	}///	End of メソッド 出力シーケンスを書き込む。





	/// <summary>

	/// 出力メッセージを書き込む。

	/// </summary>

	public void Write

	(

		Sequence outputMsg

	)

	{

		//	出力シーケンスの作成

		SQ outputSq = new SQ(DicomTag.PersonIdentificationCodeSequence);

		// Items must be written into the new SQ before it is added to the message; an empty
		// collection still adds an empty sequence element.
		this.Write( outputSq );



		//	出力メッセージに書き込む。

		outputMsg.Add( outputSq, Sequence.DupFlag.Replace );



		return;

	}///	End of メソッド 出力メッセージを書き込む。





	#endregion



	//===============================================================

	//===============================================================

	#region メンバー変数

	private ArrayList		m_Items = new ArrayList();



	/// <summary>
	/// Defaults to ForbidAll until the owner sets another requirement.
	/// </summary>
	private Mandatories

							m_Mandatory = Mandatories.Unspecified;



	#endregion



	//===============================================================

	#region Copy and Clear

	/// <summary>

	/// 指定されたコレクションへ

	/// このコレクションのコピーを実行する。

	/// </summary>

	public Collection CopyTo( Collection to )

	{

		//	各エレメントのコピーを実行

		foreach (Item eachItem in m_Items)

		{

			// Each item is deep-copied through Item.Copy, so the target never shares item objects
			// with this collection. Items are appended, so existing contents of the target are
			// kept, not replaced.
			to.m_Items.Add( eachItem.Copy() );

		}///	foreach (Item eachItem in m_Items)





		return to;



	}///	End of メソッド 指定されたコレクションへ

	///				    このコレクションのコピーを実行する。





	/// <summary>

	/// このオブジェクトのコピーを新しく作成して返却します。

	/// </summary>

	public Collection Copy()

	{

		return this.CopyTo( new Collection() );

	}





	/// <summary>

	/// このコレクションの全てのエレメントを

	/// コレクションから削除する。

	/// </summary>

	public void Clear()

	{

		m_Items.Clear();



		return ;

	}///	End of メソッド このコレクションの全てのエレメントを削除する。





	#endregion



	#region 列挙子の実装

	/// <summary>

	/// 列挙子を返却する。

	/// </summary>

	public Enumerator GetEnumerator()

	{

		//	Enumeratorクラスのオブジェクトを返却する。

		return new Enumerator( this );

	}///	End of メソッド 列挙子を返却する。





	/// <summary>
	/// Duck-typed enumerator: foreach binds to GetEnumerator/MoveNext/Current by pattern, so no
	/// IEnumerator interface is needed. It reads items through the indexer each step, so removing
	/// items mid-loop shifts what Current returns instead of failing.
	/// </summary>
	public class Enumerator

	{

		//===============================================================

		//	内部管理用変数

		#region 内部管理用変数

		/// <summary>

		/// 現在指しているインデックス

		/// </summary>

		private int				nIndex;



		/// <summary>

		/// 使用しているコレクション

		/// </summary>

		private Collection		m_Collection = null;



		#endregion



		/// <summary>

		/// 	構築します。

		/// </summary>

		public Enumerator( Collection rCollection )

		{

			m_Collection = rCollection;

			// Starts one before the first item so the first MoveNext lands on index 0; on an empty
			// collection it returns false at once.
			nIndex = -1;

		}///	End of メソッド 構築します。





		//===============================================================

		//	メソッド

		#region 現在の Item を次のエレメントに進める

		/// <summary>

		/// 現在の Item を次のエレメントに進める

		/// </summary>

		public Boolean MoveNext()

		{

			++nIndex;

			return nIndex < m_Collection.Count;

		}///	End of メソッド 現在の Item を次のエレメントに進める





		#endregion



		#region 現在の Item を返す

		/// <summary>

		/// 現在の Item を返す

		/// </summary>

		public Item Current

		{

			get

			{

				// Before the first MoveNext, or after MoveNext has returned false, nIndex is out
				// of range and the indexer throws ArgumentOutOfRangeException.
				return m_Collection[ nIndex ];

			}

		}///	End of プロパティ 現在の Item を返す





		#endregion



	}//	End of Public クラス 列挙子クラス



	#endregion



	//===============================================================

	}///	End of クラス public class Collection

}//	End of namespace LorbeRio.Common.Media.DirectoryRecords.StudyDirectoryRecord.ReferringPhysicianIdentificationSequence.PersonIdentificationCodeSequence

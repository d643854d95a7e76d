using System;

namespace Railway.Models
{
	/// <summary>
	/// 共通エンティティモデルクラス
	/// キーとなるカラムは子クラスで定義する
	/// </summary>
	public class CommonEntity
	{
		/// <summary>
		/// 更新回数
		/// </summary>
		public int version { get; set; }
		/// <summary>
		/// 状態
		/// </summary>
		public int status { get; set; }
		/// <summary>
		/// 備考
		/// </summary>
		public string note { get; set; }
		/// <summary>
		/// 登録日時
		/// </summary>
		public DateTime created { get; set; }
		/// <summary>
		/// 登録ユーザID
		/// </summary>
		public int create_user { get; set; }
		/// <summary>
		/// 更新日時
		/// </summary>
		public DateTime modified { get; set; }
		/// <summary>
		/// 更新ユーザID
		/// </summary>
		public int modify_user { get; set; }

		/// <summary>
		/// 登録前処理
		/// </summary>
		/// <param name="loginUserId"></param>
		public void BeforeInsert(int loginUserId = -1)
		{
			// Without a login user, both audit ids become -1. The two DateTime.Now reads are
			// separate, so created and modified can differ slightly.
			modify_user = loginUserId;
			create_user = loginUserId;
			created = DateTime.Now;
			modified = DateTime.Now;			
			// Every new record starts at status 4 and version 0.
			status = 4;
			version = 0;
		}

		/// <summary>
		/// 更新前処理
		/// </summary>
		/// <param name="loginUserId"></param>
		public void BeforeUpdate(int loginUserId = -1)
		{
			// An update changes only the modify stamps and version; created, create_user and
			// status keep their insert values.
			modify_user = loginUserId;
			modified = DateTime.Now;
			version++;
		}
	}
}

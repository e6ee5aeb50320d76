namespace Coredian.Data.Storage
{
	/// <summary>
	/// This enum represents storage resource types.
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// This constant represents text resource type.
		/// </summary>
		Text, 

		/// <summary>
		/// This constant represents texture resource type.
		/// </summary>
		Texture, 

		/// <summary>
		/// This constant represents binary resource type.
		/// </summary>
		Binary, 

		/// <summary>
		/// This constant represents asset resource type.
		/// </summary>
		Asset
	}
}

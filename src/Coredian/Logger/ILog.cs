namespace Coredian.Logger
{
	/// <summary>
	/// This interface represents logger Core module.
	/// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "logModuleType", "PelviNix.CoreModule.PelviNixCoreModule")]
	[ModuleRequiredAttrribute()]
	public interface ILog : ICoreModule
	{
		/// <summary>
		/// This method logs information message.
		/// </summary>
		/// <param name="message">Message to log.</param>
		/// <param name="categories">Message categories.</param>
		void Info(object message, params string[] categories);

		/// <summary>
		/// This method logs warning message.
		/// </summary>
		/// <param name="message">Message to log.</param>
		/// <param name="categories">Message categories.</param>
		void Warning(object message, params string[] categories);

		/// <summary>
		/// This method logs error message.
		/// </summary>
		/// <param name="message">Message to log.</param>
		/// <param name="categories">Message categories.</param>
		void Error(object message, params string[] categories);

		/// <summary>
		/// This method logs formatted information message.
		/// </summary>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void InfoFormat(string format, params object[] args);

		/// <summary>
		/// This method logs formatted information message with categories.
		/// </summary>
		/// <param name="categories">Message categories.</param>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void InfoFormat(string[] categories, string format, params object[] args);

		/// <summary>
		/// This method logs formatted warning message.
		/// </summary>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void WarningFormat(string format, params object[] args);

		/// <summary>
		/// This method logs formatted warning message with categories.
		/// </summary>
		/// <param name="categories">Message categories.</param>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void WarningFormat(string[] categories, string format, params object[] args);

		/// <summary>
		/// This method logs formatted error message.
		/// </summary>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void ErrorFormat(string format, params object[] args);

		/// <summary>
		/// This method logs formatted error message with categories.
		/// </summary>
		/// <param name="categories">Message categories.</param>
		/// <param name="format">Message format.</param>
		/// <param name="args">Format arguments.</param>
		void ErrorFormat(string[] categories, string format, params object[] args);
	}
}

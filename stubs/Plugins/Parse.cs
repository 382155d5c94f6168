// Stand-in for the Parse cloud SDK (ParseConfig, ParseFile): there is no Parse server here, so fetching the
// config gives a faulted task and the current config holds no values.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseFile
	{
		public Uri Url { get; private set; }
	}

	public class ParseConfig
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static ParseConfig CurrentConfig { get; } = new ParseConfig();

		public static Task<ParseConfig> GetAsync()
		{
			return Task.FromException<ParseConfig>(new InvalidOperationException("no Parse server"));
		}

		public bool TryGetValue<T>(string key, out T result)
		{
			object v;
			if (values.TryGetValue(key, out v) && v is T) { result = (T)v; return true; }
			result = default(T);
			return false;
		}
	}
}

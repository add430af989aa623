// Stands in for the Java classes of Android's framework that the SDK stand-in and the bindings use, as objects of the Art
// runtime stand-in: java.lang.Enum, org.json.JSONObject (System.Text.Json parses and writes it), android.os.Parcel (its
// positions count values, not bytes), android.content.Context and the app's android.app.Application.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;

namespace Art {
	[JavaClass ("java/lang/Enum")]
	public abstract class JavaEnum (string name) {
		public override string ToString () => name;

		protected static T ValueOf<T> (T[] values, string name) where T : JavaEnum =>
			values.FirstOrDefault (v => v.ToString () == name)
				?? throw new Java.Lang.IllegalArgumentException ($"No enum constant {typeof (T).GetCustomAttribute<JavaClassAttribute> ().Name.Replace ('/', '.').Replace ('$', '.')}.{name}");
	}

	[JavaClass ("org/json/JSONObject")]
	public sealed class JsonObject (string json) {
		readonly JsonNode value = JsonNode.Parse (json).AsObject ();

		public override string ToString () => value.ToJsonString ();
	}

	[JavaClass ("android/os/Parcel")]
	public sealed class Parcel {
		readonly List<object> values = new ();
		int position;

		public static Parcel obtain () => new Parcel ();
		public void setDataPosition (int pos) => position = pos;
		public void writeString (string value) => Write (value);
		public void writeInt (int value) => Write (value);
		// Past the end of what was written, reads give null and 0, as Android's do.
		public string readString () => (string) Read ();
		public int readInt () => (int) (Read () ?? 0);

		void Write (object value)
		{
			if (position < values.Count)
				values [position] = value;
			else
				values.Add (value);
			position++;
		}

		object Read () => position < values.Count ? values [position++] : null;
	}

	[JavaClass ("android/content/Context")]
	public abstract class Context {
	}

	[JavaClass ("android/app/Application")]
	public sealed class Application : Context {
		public static readonly Application Instance = new Application ();
	}
}

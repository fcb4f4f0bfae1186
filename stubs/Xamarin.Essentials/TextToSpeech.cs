// Stands in for Xamarin.Essentials 1.8.1 TextToSpeech, Locale and SpeechOptions: a speech engine
// with a Japanese and a British English voice (Android reports the country code in Country). A
// test may change Locales (e.g. clear it: no Japanese voice) and read Spoken, every utterance asked for.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class TextToSpeech
    {
        public static List<Locale> Locales { get; } = new List<Locale>
        {
            new Locale("ja", "JP", "Japanese (Japan)", ""),
            new Locale("en", "GB", "English (United Kingdom)", "")
        };

        public static List<(string Text, SpeechOptions Options)> Spoken { get; } = new List<(string, SpeechOptions)>();

        public static Task<IEnumerable<Locale>> GetLocalesAsync() =>
            Task.FromResult<IEnumerable<Locale>>(Locales.ToArray());

        public static Task SpeakAsync(string text, SpeechOptions options, CancellationToken cancelToken = default)
        {
            lock (Spoken)
                Spoken.Add((text, options));
            return Task.CompletedTask;
        }
    }

    public class Locale
    {
        public Locale(string language, string country, string name, string id)
        {
            Language = language;
            Country = country;
            Name = name;
            Id = id;
        }

        public string Language { get; }

        public string Country { get; }

        public string Name { get; }

        public string Id { get; }
    }

    public class SpeechOptions
    {
        public Locale Locale { get; set; }

        public float? Pitch { get; set; }

        public float? Volume { get; set; }
    }
}

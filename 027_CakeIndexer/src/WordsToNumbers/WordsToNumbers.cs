/*
 * Converts between numbers written as words and numbers written as digits for the engine's working
 * language, using number words taken from the engine's Abc entries. LoadDictionary fills a
 * word-to-value map, and also a value-to-word map when number-to-word conversion is switched on.
 * In both maps each value carries a flag that marks multiplier words, which scale the words before
 * them. Word-to-number conversion scans tokens left to right and gathers each run of number words,
 * plus the language's conjunction, into a pending phrase and a stack. On the next other token,
 * CreateNumberToken turns that stack into a value through ProcessNumberOfStack. Number-to-word
 * conversion recursively splits an integer by the flagged powers of ten found in the value-to-word
 * map.
 */
using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cake.Indexer.WordsToNumbers
{
    public class WordsToNumbers
    {
        /// <summary>
        /// Joins a tens word and a units word in NumberToWords; the language conjunctions below are
        /// chosen by GetConcatenadorFromLanguage.
        /// </summary>
        const string Concatenador = " ";
        const string ConcatenadorGuion = "-";
        const string ConcatenadorComa = ",";
        const string ConcatenadorY = "y";
        const string ConcatenadorAnd = "and";
        const string ConcatenadorEt = "et";
        const string ConcatenadorUnd = "und";
        const string ConcatenadorOch = "och";
        const string ConcatenadorVacio = "";

        /// <summary>
        /// When false, LoadDictionary leaves the value-to-word map empty, so ConvertNumberToWord
        /// returns integer inputs unchanged.
        /// </summary>
        bool ActivateNumbersToWord = false;

        /// <summary>
        /// Maps a number word to its value and a multiplier flag; the flag comes from the Abc
        /// entry's RunIteratively and makes ProcessNumberOfStack scale the words before it instead
        /// of adding it.
        /// </summary>
        private Dictionary<string, KeyValuePair<int, bool>> dictionaryOfNumbersLetters = new Dictionary<string, KeyValuePair<int, bool>>();
        /// <summary>
        /// Maps a value's decimal text to its word and multiplier flag; only the first word seen
        /// for each value is kept.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, bool>> dictionaryOfLettersNumbers = new Dictionary<string, KeyValuePair<string, bool>>();

        private CAKEEngine engine;


        /// <summary>
        /// Loads the maps at construction, so the engine's Abc entries must already be populated;
        /// number-to-word conversion stays off.
        /// </summary>
        public WordsToNumbers(CAKEEngine engine)
        {
            this.engine = engine;

            LoadDictionary();
        }

        /// <summary>
        /// Same as the constructor above, but can switch on building the value-to-word map used by
        /// ConvertNumberToWord.
        /// </summary>
        public WordsToNumbers(CAKEEngine engine, bool ActivateOrDesactivateNumbersToWords)
        {
            this.engine = engine;

            ActivateNumbersToWord = ActivateOrDesactivateNumbersToWords;

            LoadDictionary();
        }

        /// <summary>
        /// Free allocated fields in this class.
        /// </summary>
        public void Dispose()
        {
            // After this the engine is gone, so LoadDictionary does nothing; ConvertWordsToNumber
            // then returns its list as is and ConvertWordsToNumberFromString returns an empty
            // string.
            if (this.dictionaryOfNumbersLetters != null)
            {
                this.dictionaryOfNumbersLetters.Clear();
                this.dictionaryOfNumbersLetters = null;
            }

            if (this.dictionaryOfLettersNumbers != null)
            {
                this.dictionaryOfLettersNumbers.Clear();
                this.dictionaryOfLettersNumbers = null;
            }

            if (this.engine != null)
            {
                this.engine = null;
            }
        }

        /// <summary>
        /// Free allocated fields in this class.
        /// </summary>
        public void ClearInternalStructures()
        {
            // Unlike Dispose, keeps the maps and the engine, so a later LoadDictionary call can
            // refill them.
            if (this.dictionaryOfNumbersLetters != null)
            {
                this.dictionaryOfNumbersLetters.Clear();
            }

            if (this.dictionaryOfLettersNumbers != null)
            {
                this.dictionaryOfLettersNumbers.Clear();
            }
        }

        /// <summary>
        /// Adds entries without clearing first, so calling it again only adds words not yet
        /// present; an A value that does not parse as an integer is stored as 0.
        /// </summary>
        public void LoadDictionary()
        {
            if (this.engine != null)
            {
                if (this.engine.Abcs != null && this.engine.Abcs.Values != null)
                {

                    // Only Abc entries of the British class (numbers in words) are taken as number words.
                    List<Abc> abcs = (from p in this.engine.Abcs.Values where p.C == (int)Cake.Engine.Enums.ABCTypes.British select p).ToList();

                    if (abcs != null && abcs.Count > 0)
                    {
                        KeyValuePair<int, bool> value;
                        int valueOut;
                        foreach (Abc item in abcs)
                        {
                            // Discarded entries are skipped; for duplicate words the first entry
                            // wins.
                            if (item.State != Engine.Enums.CAKEElementState.Discarded)
                            {
                                Int32.TryParse(item.A, out valueOut);
                                value = new KeyValuePair<int, bool>(valueOut, item.RunIteratively);

                                if (!this.dictionaryOfNumbersLetters.ContainsKey(item.B))
                                {
                                    this.dictionaryOfNumbersLetters.Add(item.B, value);

                                    // The reverse key is the parsed value's decimal text, e.g. 100
                                    // becomes "100", which is the form NumberToWords looks up.
                                    if (this.ActivateNumbersToWord && !this.dictionaryOfLettersNumbers.ContainsKey(value.Key.ToString()))
                                    {
                                        this.dictionaryOfLettersNumbers.Add(value.Key.ToString(), new KeyValuePair<string, bool>(item.B, value.Value));
                                    }

                                }
                            }

                        }
                        abcs.Clear();
                        abcs = null;
                    }
                }
            }
        }

        /// <summary>
        /// Builds words from the largest multiplier down: for each multiplier that fits, it
        /// recurses on the quotient, appends the multiplier word and keeps the remainder. With
        /// multipliers [100, 1000] and a map of English words, 1234 gives "one thousand", then "two
        /// hundred", then the conjunction and "thirty four". Every value it looks up must have an
        /// entry, since the indexer throws KeyNotFoundException otherwise.
        /// </summary>
        private String NumberToWords(int number, List<int> ListMultiplier)
        {
            String words = "";
            int multiplier = 0;

            if (number == 0)
            {
                // Zero needs its own "0" entry; recursive calls never pass 0 because a quotient is
                // only used when positive.
                return this.dictionaryOfLettersNumbers["0"].Key;
            }
            else {

                // Walks the list from its end, so the list must be ascending as
                // ConvertNumberToWord builds it; a quotient above the next multiplier, e.g. 20 for
                // 20000 with 1000, is itself spelled out recursively.
                for (int j = (ListMultiplier.Count - 1); j >= 0; j--)
                {
                    multiplier = ListMultiplier[j];

                    if (number / multiplier > 0) {

                        words = String.Format("{0} {1} {2}", words, NumberToWords(number / multiplier, ListMultiplier), this.dictionaryOfLettersNumbers[multiplier.ToString()].Key);
                        number %= multiplier;
                    }
                }

                if (number > 0) {

                    // The conjunction goes only between a multiplier part and the remainder; for
                    // Italian it is empty and the trims remove the extra space.
                    if (!String.IsNullOrEmpty(words) && !String.IsNullOrWhiteSpace(words))
                    {
                        words = String.Format("{0} {1}", words, this.GetConcatenadorFromLanguage());
                        words = words.TrimEnd();
                        words = words.TrimStart();
                    }

                    // Values below 20 must have their own entry; larger remainders are split into
                    // the tens value (34 / 10 * 10 = 30) and the units (4), each looked up by its
                    // digits.
                    if (number < 20 )
                    {
                        words = String.Format("{0} {1}", words, this.dictionaryOfLettersNumbers[number.ToString()].Key);
                        words = words.TrimEnd();
                        words = words.TrimStart();
                    }
                    else
                    {
                        words = String.Format("{0} {1}", words, this.dictionaryOfLettersNumbers[(number / 10 * 10).ToString()].Key);
                        words = words.TrimEnd();
                        words = words.TrimStart();
                        if ((number % 10) > 0)
                        {
                            words = String.Format("{0}{1}{2}", words, Concatenador, this.dictionaryOfLettersNumbers[(number % 10).ToString()].Key);
                            words = words.TrimEnd();
                            words = words.TrimStart();
                        }
                    }
                }
            }
            return words;
        }

        /// <summary>
        /// Changes the given InputInfo in place: on success the digits move to OriginalInputText
        /// and InputText gets the words. It returns null for a null InputInfo or for text that is
        /// not an Int32, and returns the object unchanged for empty text or an empty value-to-word
        /// map.
        /// </summary>
        public InputInfo ConvertNumberToWord(InputInfo inputInfo)
        {
            List<int> ListMultiplier = new List<int>();
            string words = "";
            int input;
            int Multiplier = 1;

            if (this.dictionaryOfLettersNumbers != null
                    && this.dictionaryOfLettersNumbers.Count() > 0)
            {
                int contador = 0;
                // Probes 1, 10, 100 and so on, once per map entry, and keeps each power of ten
                // whose entry is flagged, giving an ascending list such as [100, 1000] when only
                // those two are flagged.
                while (contador < this.dictionaryOfLettersNumbers.Count())
                {
                    if (this.dictionaryOfLettersNumbers.ContainsKey(Multiplier.ToString()))
                    {
                        if (this.dictionaryOfLettersNumbers[Multiplier.ToString()].Value)
                        {
                            ListMultiplier.Add(Multiplier);
                        }
                    }
                    contador++;
                    Multiplier = Multiplier * 10;
                }
            }

            if (inputInfo !=  null)
            {
                if (!String.IsNullOrEmpty(inputInfo.InputText) && !String.IsNullOrEmpty(inputInfo.InputText))
                {
                    if (!Int32.TryParse(inputInfo.InputText, out input))
                    {
                        return null;
                    }
                    else
                    {
                        words = this.dictionaryOfLettersNumbers.Count > 0 ? NumberToWords(input, ListMultiplier) : null;
                        if (words != null)
                        {
                            inputInfo.OriginalInputText = inputInfo.InputText;
                            words = words.TrimStart();
                            words = words.TrimEnd();
                            inputInfo.InputText = words;
                        }
                        else
                        {
                            return  inputInfo;
                        }

                    }
                }
                else
                {
                    return inputInfo;
                }
            }

            return inputInfo;
        }

        /// <summary>
        /// Returns a new list in which each run of number words becomes one InputInfo of the
        /// engine's NumberType. Its text is the value and its OriginalInputText is the joined
        /// words. Other tokens are copied through in order, and tokens with blank text are dropped.
        /// A null or empty list, or an empty or disposed map, is returned as is.
        /// </summary>
        public List<InputInfo> ConvertWordsToNumber(ref List<InputInfo> inputInfos)
        {
            double number = 0;
            List<InputInfo> processedInputinfos = null;
            string confirmToken = null;
            string actualToken = null;
            string concatenador = null;

            if (inputInfos != null)
            {
                if (inputInfos.Count > 0)
                {
                    if (this.dictionaryOfNumbersLetters != null && this.dictionaryOfNumbersLetters.Count > 0)
                    {
                        processedInputinfos = new List<InputInfo>();

                        concatenador = this.GetConcatenadorFromLanguage();

                        Stack<string> pila = new Stack<string>();

                        InputInfo inputInfo = null;

                        for (int i = 0; i < inputInfos.Count; i++)
                        {
                            inputInfo = inputInfos[i];
                            actualToken = inputInfo.InputText;
                            if (!string.IsNullOrWhiteSpace(actualToken))
                            {
                                // Word lookup here is case-sensitive, unlike the string version.
                                // The conjunction only continues a run already started and goes
                                // into the phrase text but not onto the stack, so "twenty and"
                                // followed by a non-number word yields 20 with original text
                                // "twenty and".
                                if (dictionaryOfNumbersLetters.ContainsKey(actualToken) || (!string.IsNullOrWhiteSpace(confirmToken) && string.Compare(actualToken, concatenador, true) == 0))
                                {
                                    if (string.Compare(actualToken, concatenador, true) != 0)
                                    {
                                        pila.Push(actualToken);
                                    }
                                    ConcatTokenText(actualToken, ref confirmToken);
                                }
                                else
                                {
                                    // A non-number token closes any pending run first, so the
                                    // number lands before this token in the output.
                                    CreateNumberToken(ref number, ref confirmToken, ref processedInputinfos, ref pila);

                                    processedInputinfos.Add(inputInfo);                                   
                                }
                            }
                        }
                        // Flushes a run that ends the list.
                        CreateNumberToken(ref number, ref confirmToken, ref processedInputinfos, ref pila);
                        pila = null;
                        confirmToken = null;
                    }
                    else
                    {
                        processedInputinfos = inputInfos;
                    }
                }
                else
                {
                    processedInputinfos = inputInfos;
                }
            }
            else
            {
                processedInputinfos = inputInfos;
            }
        
            confirmToken = null;
            actualToken = null;

            return processedInputinfos;
        }

        /// <summary>
        /// Returns the zero word when the string has only '0' characters, e.g. "000", and Result
        /// otherwise, e.g. for "010". An empty string makes Substring throw, and the zero word
        /// needs a "0" entry in the value-to-word map.
        /// </summary>
        private String CheckIfAllIsZero(string Result, String StringToStudy)
        {
            int contador = 0;

            if (StringToStudy.Substring(0, 1).Equals("0"))
            {
                for (int i = 0; i < StringToStudy.Length; i++)
                {
                    if (StringToStudy.Substring(i, 1).Equals("0"))
                    {
                        contador++;
                    }
                }
            }

            if (contador == StringToStudy.Length)
            {
                Result = this.dictionaryOfLettersNumbers["0"].Key;
            }
           
            return Result;
        }

        /// <summary>
        /// Rewrites a sentence, replacing each run of number words with its value. With one=1,
        /// hundred=100 (flagged) and five=5 in an English map, "One hundred and five apples"
        /// becomes "105 apples". Commas and hyphens become spaces, so "forty-five" is read as two
        /// words. Every token is lowercased, so other words also come back lowercased, and repeated
        /// spaces collapse to one. Blank input or an empty map gives an empty string.
        /// </summary>
        public String ConvertWordsToNumberFromString(String valueInput)
        {
            double number = 0;
            String resultado = String.Empty;
            // Stays null, so CreateNumberToken only returns the value text and builds no
            // InputInfo.
            List<InputInfo> processedInputinfos = null;
            string confirmToken = null;
            string actualToken = null;
            string concatenador = null;
            string concatActivado = null;

            string AuxMnsg = "";
            if (!string.IsNullOrWhiteSpace(valueInput))
            {
                if (this.dictionaryOfNumbersLetters != null && this.dictionaryOfNumbersLetters.Count > 0)
                {
                   valueInput = Regex.Replace(valueInput, "(,)"," ");
                    valueInput = Regex.Replace(valueInput, "(-)", " ");

                    string[] inputText = valueInput.Split(' ');

                    concatenador = this.GetConcatenadorFromLanguage();

                    Stack<string> pila = new Stack<string>();

                    for (int i = 0; i < inputText.Length; i++)
                    {
                        actualToken = inputText[i].ToLower();
                        if (!string.IsNullOrWhiteSpace(actualToken))
                        {
                            if (dictionaryOfNumbersLetters.ContainsKey(actualToken) || (!string.IsNullOrWhiteSpace(confirmToken) && string.Compare(actualToken, concatenador, true) == 0))
                            {
                                // concatActivado remembers a conjunction that may end a run; a
                                // following number word clears it, otherwise it is written back
                                // after the number and before the current word.
                                if (string.Compare(actualToken, concatenador, true) != 0)
                                {
                                    concatActivado = null;
                                    pila.Push(actualToken);
                                }
                                else
                                {
                                    concatActivado = concatenador;
                                }
                                ConcatTokenText(actualToken, ref confirmToken);
                            }
                            else
                            {
                                AuxMnsg = CreateNumberToken(ref number, ref confirmToken, ref processedInputinfos, ref pila);
                                // With no pending run AuxMnsg is null and resultado is trimmed
                                // before the next word is appended, keeping one space between
                                // plain words.
                                if (string.IsNullOrWhiteSpace(AuxMnsg))
                                {
                                    resultado = resultado.Trim();
                                }
                                if (!string.IsNullOrWhiteSpace(concatActivado))
                                {
                                    resultado = resultado + AuxMnsg + " " + concatActivado + " " + actualToken + " ";
                                    concatActivado = null;
                                }
                                else
                                {
                                    resultado = resultado + AuxMnsg + " " + actualToken + " ";
                                }

                            }
                        }
                    }
                    // Flushes a run at the end, where a trailing conjunction is not written back;
                    // the trim removes the space added after each word.
                    AuxMnsg = CreateNumberToken(ref number, ref confirmToken, ref processedInputinfos, ref pila);
                    resultado = (resultado + AuxMnsg).Trim();
                    pila = null;

                }
            }

        
            confirmToken = null;
            actualToken = null;

            return resultado;


        }

        /// <summary>
        /// Needs the engine and its language objects. Italian maps to an empty conjunction, and any
        /// other unlisted language, such as Japanese, maps to null; in both cases no non-blank
        /// token can match it.
        /// </summary>
        private string GetConcatenadorFromLanguage()
        {
            string concatenador = null;

            if (this.engine.WorkingLanguage.JC == this.engine.EspanyolLanguage.JC)
            {
                concatenador = ConcatenadorY;
            }else if (this.engine.WorkingLanguage.JC == this.engine.FrancaisLanguage.JC)
            {
                concatenador = ConcatenadorEt;
            }else if (this.engine.WorkingLanguage.JC == this.engine.EnglishLanguage.JC)
            {
                concatenador = ConcatenadorAnd;
            }else if (this.engine.WorkingLanguage.JC == this.engine.DeutchLanguage.JC)
            {
                concatenador = ConcatenadorUnd;
            }else if (this.engine.WorkingLanguage.JC == this.engine.SvenskaLanguage.JC)
            {
                concatenador = ConcatenadorOch;
            }
            else if (this.engine.WorkingLanguage.JC == this.engine.ItalianoLanguage.JC)
            {
                concatenador = ConcatenadorVacio;
            }

            return concatenador;
        }

        /// <summary>
        /// Pops the stack, so the words are read right to left, and adds each plain word's value
        /// times baseMultiple, the running multiplier to its right. With thousand=1000 and
        /// hundred=100 flagged, "two thousand three hundred forty five" gives: five adds 5, forty
        /// adds 40, hundred sets base 100, three adds 300, thousand is larger so base becomes 1000,
        /// and two adds 2000, for a total of 2345.
        /// </summary>
        private void ProcessNumberOfStack(ref double number, ref Stack<string> stack)
        {
            if ((stack != null)&&(stack.Count > 0))
            {
                string actualToken = null;
                double baseMultiple = 1;
                double valueInputText;
                bool sePuedeMultiplicar = false;
                double lastBaseMultiple = 0;

                while (stack.Count > 0)
                {

                    actualToken = stack.Pop();
                    if (dictionaryOfNumbersLetters.ContainsKey(actualToken))
                    {
                        valueInputText = dictionaryOfNumbersLetters[actualToken].Key;

                        if (this.dictionaryOfNumbersLetters[actualToken].Value)
                        {
                            // A multiplier not larger than the base compounds it. For "three
                            // hundred thousand", thousand sets base 1000, hundred makes it 100000
                            // and three adds 300000. Dividing by lastBaseMultiple first undoes a
                            // previous smaller multiplier when two come in a row.
                            if(valueInputText > baseMultiple)
                            {
                                baseMultiple = valueInputText;
                                lastBaseMultiple = 0;
                            }else
                            {
                                if(lastBaseMultiple != 0)
                                {
                                    baseMultiple = baseMultiple / lastBaseMultiple;
                                }
                                lastBaseMultiple  = valueInputText;
                                baseMultiple = baseMultiple * valueInputText;
                            }
                            sePuedeMultiplicar = true;
                        }

                        if (!sePuedeMultiplicar)
                        {
                            number = number + (baseMultiple * valueInputText);
                        }

                        // A multiplier that is the leftmost word counts once, so "hundred" alone
                        // gives 100.
                        if ((stack.Count == 0) && (sePuedeMultiplicar))
                        {
                            number = number + baseMultiple;
                        }

                        sePuedeMultiplicar = false;
                    }
                    else
                    {
                        // A word missing from the map makes the whole result -1 and ends the loop.
                        number = -1;
                        stack.Clear();
                    }
                }


                stack.Clear();

                actualToken = null;

            }
        }

        /// <summary>
        /// Joins the parts of a run with single spaces to form the original text of the number.
        /// </summary>
        private void ConcatTokenText(string part, ref string token)
        {
            if (!String.IsNullOrWhiteSpace(token))
            {
                token = token + " " + part;
            }
            else
            {
                token = part;
            }
        }

        /// <summary>
        /// Does nothing and returns null when no run is pending. Otherwise it computes the run's
        /// value; this happens only for the listed languages, and for others the stack is left as
        /// is and the value stays 0. It returns the value as text from double.ToString in the
        /// current culture and adds an InputInfo for it when outputInfos is not null. It then
        /// resets the phrase and the number for the next run.
        /// </summary>
        private string CreateNumberToken(ref double number, ref String numberToken, ref List<InputInfo> outputInfos, ref Stack<string> stack)
        {
            InputInfo numberInputInfo = null;
            string mensAux = null;
            if (!string.IsNullOrWhiteSpace(numberToken))
            {


                if (engine.WorkingLanguage.JC == engine.EspanyolLanguage.JC || engine.WorkingLanguage.JC == engine.EnglishLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }
                else if (engine.WorkingLanguage.JC == engine.FrancaisLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }
                else if (engine.WorkingLanguage.JC == engine.DeutchLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }
                else if (engine.WorkingLanguage.JC == engine.SvenskaLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }
                else if (engine.WorkingLanguage.JC == engine.ItalianoLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }
                else if (engine.WorkingLanguage.JC == engine.JapaneseLanguage.JC)
                {
                    ProcessNumberOfStack(ref number, ref stack);
                }

                mensAux = number.ToString();

                if (outputInfos != null)
                {
                    numberInputInfo = new InputInfo(mensAux, engine.NumberType);
                    numberInputInfo.OriginalInputText = numberToken;
                    outputInfos.Add(numberInputInfo);
                }

                numberToken = null;
                number = 0;
            }
            return mensAux;
        }
    }
}

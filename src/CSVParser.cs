/*
 * Turns CSV text into a flat sequence of field strings in two stages. StreamTokenizer reads the
 * TextReader line by line and emits Value, Quote and Comma tokens. CsvParser folds those tokens
 * into fields, flipping a quoted state at each quote mark. Both are lazy iterators, so nothing is
 * read until enumeration starts, and once the reader reaches its end a second enumeration yields
 * nothing. Row boundaries are not kept: every line break becomes a field separator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class Token
{
    public Token(TokenType type, string value)
    {
        Value = value;
        Type = type;
    }

    public string Value { get; private set; }
    public TokenType Type { get; private set; }
}

/// <summary>
/// Splits each line into Value, Quote and Comma tokens. A line break before the next line ends a
/// field as a comma does; inside quotes it is kept as text.
/// </summary>
public class StreamTokenizer : IEnumerable<Token>
{
    private TextReader _reader;

    public StreamTokenizer(TextReader reader)
    {
        _reader = reader;
    }

    public IEnumerator<Token> GetEnumerator()
    {
        StringBuilder value = new StringBuilder();

        for (string line = _reader.ReadLine(); line != null; line = _reader.ReadLine())
        {
            // Peek is non-negative only when more input follows, so every line but the last gets a
            // "\n" appended; the last line's pending text is flushed after the loop instead.
            foreach (var c in _reader.Peek() >= 0 ? line + "\n" : line)
            {
                switch (c)
                {
                    // Either quote character first flushes any pending text, so for a"b the tokens
                    // are Value a, Quote, Value b.
                    case '"':
                    case '\'':
                        if (value.Length > 0)
                        {
                            yield return new Token(TokenType.Value, value.ToString());
                            value.Length = 0;
                        }
                        yield return new Token(TokenType.Quote, c.ToString());
                        break;
                    case ',':
                    case '\n':
                        if (value.Length > 0)
                        {
                            yield return new Token(TokenType.Value, value.ToString());
                            value.Length = 0;
                        }
                        yield return new Token(TokenType.Comma, c.ToString());
                        break;
                    default:
                        value.Append(c);
                        break;
                }
            }
        }

        if (value.Length > 0)
        {
            yield return new Token(TokenType.Value, value.ToString());
        }
    }

    System.Collections.IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}

public class CsvParser : IEnumerable<string>
{
    private StreamTokenizer _tokenizer;

    public CsvParser(Stream data)
    {
        _tokenizer = new StreamTokenizer(new StreamReader(data));
    }

    public CsvParser(string data)
    {
        _tokenizer = new StreamTokenizer(new StringReader(data));
    }

    public IEnumerator<string> GetEnumerator()
    {
        // inQuote flips on every Quote token, and while it is set, separators (a line break's "\n"
        // included) are appended as text. Example: a,"b,c" followed by a line d yields a, then
        // b,c, then d. The quote marks themselves never reach the result.
        bool inQuote = false;
        StringBuilder result = new StringBuilder();
        foreach (var token in _tokenizer)
        {
            switch (token.Type)
            {
                case TokenType.Comma:
                    if (inQuote)
                    {
                        result.Append(token.Value);
                    }
                    else
                    {
                        yield return result.ToString();
                        result.Length = 0;
                    }
                    break;
                case TokenType.Quote:
                    inQuote = !inQuote;
                    break;
                case TokenType.Value:
                    result.Append(token.Value);
                    break;
                default:
                    throw new System.InvalidOperationException("Unknown token type: " + token.Type);

            }
        }

        // An empty last field is not yielded: the input a, gives only a.
        if (result.Length > 0)
        {
            yield return result.ToString();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}

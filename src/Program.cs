using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/* Program w konsoli, wykonuje zadanie podpunktu a) z zajęć
 */
internal struct SLOWO
{
    public int p; // poczatek slowa w tekscie
    public int n; // dlugosc slowa
}

class App
{
    // pomocnicza funkcja, ktora sprawdza czy znak jest bialym znakiem
    // bialy znak to: spacja, tabulator, nowy wiersz lub wiersz CR
    static bool IsWhiteChar(char c)
    {
        // Only these four characters split words; any other whitespace character becomes part of a
        // word.
        return c == ' ' || c == '\t' || c == '\n' || c == '\r';
    }

    // lista wszystkich slow w napisie s
    // slowo to takie wyrazenie, ktore nie zawiera bialych znakow
    // biale znaki to: spacja, tabulator, nowy wiersz lub wiersz CR
    // dla przykladu: dla napisu "Ala ma  kota" powstanie 
    // lista zawierajaca: (0,3),(4,2),(8,4)
    static List<SLOWO> ZnajdzSlowa(string s, out uint maxlen)
    {
        List<SLOWO> lista = new List<SLOWO>();

        maxlen = 0; 

        SLOWO slowo = new SLOWO();

        for (int i = 0; i < s.Length; i++)
        {
            if (IsWhiteChar(s[i]))
            {
                if (slowo.n > 0)
                {
                    // maxlen is the longest word and is used by Justuj to reject widths that are
                    // too narrow.
                    if (slowo.n > maxlen)
                        maxlen = (uint)slowo.n;

                    lista.Add(slowo);
                    slowo.p = 0;
                    slowo.n = 0;
                }
            }
            else
            {
                if (slowo.n == 0)
                    slowo.p = i;
                slowo.n++;
            }
        }
        // A word that runs to the end of the text has no whitespace after it, so it is flushed
        // here.
        if( slowo.n > 0)
        {
            if (slowo.n > maxlen)
                maxlen = (uint)slowo.n;
            lista.Add(slowo);
        }

        return lista;
    }

    // podziel n na m roznej wielkosci liczb calkowitych, 
    // lecz tak by n = sum(odpowiedz) 
    // przyklad: jesli n = 11 i m = 5, wtedy odpowiedz = (3,2,2,2,2)
    private static int[] Podziel(int n, int m)
    {
        int[] t = new int[m];
        int a = n / m;
        // The remainder b goes one by one to the first b entries, so the leftmost gaps get the
        // extra spaces. With n = 11 and m = 5: a = 2, b = 1.
        int b = n % m;
        for (int i = 0; i < m; i++)
        {
            t[i] = a;
            if (i < b)
                t[i]++;
        }
        return t;
    }
    static void AddSlowo(SLOWO w, StringBuilder sb, string s)
    {
        for (int j = w.p; j < w.p + w.n; j++)
            sb.Append(s[j]);
    }
    // przykladowo, AddLine(sb,lista,0,3,"Ala ma kota chomik") doda 
    // tekst "Ala ma kota"
    static void AddLine(StringBuilder sb, List<SLOWO> lista, 
                        int first, int ile, string s)
    {
        int last = first + ile;
        for(int i=first;i<last;i++)
        {
            if (i > first)
                sb.Append(' ');
            AddSlowo(lista[i], sb, s);
        }
    }

    // podobnie jak AddLine ale zapelnia wiersz w calosci roznymi znakami odstepu 
    static void AddLine2(StringBuilder sb, List<SLOWO> lista, 
                         int first, int ile, string s, int rowlen)
    {
        // With ile == 0 nothing is written. Justuj never calls it that way because of the maxlen
        // check.
        if (ile < 1)
            return;
        if (ile == 1)
        {
            AddSlowo(lista[first], sb, s);
        }
        else
        {
            // oblicz calkowitą sumę znakow (z pojedynczymi odstepami)
            int n = ile - 1;
            int m = n;
            int last = first + ile;
            for (int i = first; i < last; i++)
                m += lista[i].n;
            // jeśli wiersz jest juz pelny to dodaj normalny wiersz
            if ( m >= rowlen)
            {
                AddLine(sb, lista, first, ile, s);
            }
            else
            {
                // ile pozostalo?
                int pozostalo = rowlen - m;
                // podziel to na 'n' odstepow
                int[] t = Podziel(pozostalo, n);
                // i teraz zbuduj wiersz
                int j = 0;
                for(int i=first;i<last;i++)
                {
                    if (i > first)
                        sb.Append(' ');

                    AddSlowo(lista[i], sb, s);
                    if (i < last - 1)
                    {
                        for (int k = 0; k < t[j]; k++)
                            sb.Append(' ');
                        j++;
                    }
                }
            }
        }
    }

    // jezeli s pusty albo rowlen = 0, zwroc pusty napis,
    // w przeciwnym razie stworz wypolerowane wiersze o dlugosci rowlen ze slow znajdujacych sie w tekscie s
    // jezeli bFile = true to jako separator uzyj Environment.NewLine 
    // w przeciwnym przypadku uzyj '\n'
    static string Justuj(string s, uint rowlen, bool bFile)
    {
        if (s == null || s.Length == 0 || rowlen == 0)
            return "";

        uint maxlen = 0;
        List<SLOWO> lista = ZnajdzSlowa(s, out maxlen);

        if (lista.Count == 0)
            return "";

        // Every word must be strictly shorter than rowlen, otherwise nothing is produced. This
        // also guarantees the first word of each line always fits, so each line takes at least one
        // word and the loop moves forward.
        if (rowlen <= maxlen)
            return "";

        // Output files get the platform newline, while in-memory results always use '\n'.
        string sep = bFile ? Environment.NewLine : "\n";

        int i = 0;
        StringBuilder sb = new StringBuilder();
        while(true)
        {
            // dlugosc wiersza, potrzebne by zdecydowac czy wiersz powinien byc 
            // wypolerowany czy nie
            int dlugoscWiersza = 0;

            int icurr = i;
            int czyWeszlo = 0;
            while (true)
            {
                // sprawdz czy zmiesci sie nastepne slowo w wiersz, wzieliac pod uwage odstep
                if (dlugoscWiersza + lista[i].n + (i > icurr ? 1 : 0) <= rowlen)
                {
                    dlugoscWiersza += lista[i].n;
                    if (i > icurr)
                        dlugoscWiersza++;
                    i++;
                    czyWeszlo++;
                    if (i == lista.Count)
                    {
                        // The last line is left-aligned with single spaces and has no trailing
                        // separator.
                        AddLine(sb, lista, icurr, czyWeszlo, s);
                        break;
                    }
                }
                else
                {
                    // The word that did not fit is not consumed; i still points at it, so it opens
                    // the next line. The separator goes only between lines.
                    AddLine2(sb, lista, icurr, czyWeszlo, s, (int)rowlen);
                    if (i < lista.Count)
                        sb.Append(sep);
                    break;
                }
            }
            if (i == lista.Count)
                break;
        }

        return sb.ToString();
    }

    // wczytaj tekst z pliku fname_in, dokonaj Justuj i zapisz fname_out
    static void JustujPlik(string fname_in, string fname_out, uint rowlen)
    {
        // wczytaj caly plik
        string s = "";
        try
        {
            StreamReader sr = new StreamReader(fname_in);
            s = sr.ReadToEnd();
            sr.Close();
        }
        catch(Exception)
        {
            // If reading fails, no output file is written at all, and an existing one is left
            // untouched.
            return;
        }
        // dokonaj operacji Justuj
        string sj = Justuj(s, rowlen, true);
        // natomiast zapisz go w pliku
        try
        {
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            StreamWriter sw = new StreamWriter(@fname_out,false,Encoding.UTF8);
            sw.Write(sj);
            sw.Close();
        }
        catch(Exception e)
        {
            // Niezapisany plik wynikowy jest zgłaszany, a program kończy się kodem 1.
            Console.Error.WriteLine(fname_out + ": " + e.Message);
            Environment.ExitCode = 1;
        }
    }

    // przykladowo GetPlik("aaa.cs") zwróci zawartość tego pliku jako napis
    static string GetPlik(string fname_in)
    {
        string s = "";
        try
        {
            StreamReader sr = new StreamReader(fname_in);
            s = sr.ReadToEnd();
            sr.Close();
        }
        catch(Exception)
        {
        }
        return s;
    }

    static void Main() { 
        JustujPlik("t1.txt", "j1.txt", 70);
        JustujPlik("t2.txt", "j2.txt", 70);
        JustujPlik("t3.txt", "j3.txt", 80);
    }
}

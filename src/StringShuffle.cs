/*
 * Sets up the spelling round. It picks a word from a block of dictionary lines chosen by
 * Initializer.diff_mult and shows it as the target. It then pads the word with random letters to
 * at least 8 characters, shuffles them and writes one letter per button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class StringShuffle : MonoBehaviour
{
    private String[] words;
    private string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    public Button[] buttons;
    private string word;
    public Text spellthis;
    public TextAsset dictionary;

    void Start()
    {
        words = dictionary.text.Split('\n');

        if (Initializer.diff_mult <= 1.2f)
            word = words[UnityEngine.Random.Range(0, 24)];
        else if (Initializer.diff_mult <= 1.4f)
            word = words[UnityEngine.Random.Range(25, 49)];
        else if (Initializer.diff_mult <= 1.6f)
            word = words[UnityEngine.Random.Range(50, 74)];
        else
            word = words[UnityEngine.Random.Range(75, 99)];

        // Drops the last character of the chosen line before it is shown and scrambled.
        word = word.Substring(0, word.Length-1);

        spellthis.text = word;

        // A 5-letter word gains 3 random capitals, giving 8 tiles; words of 8 or more letters get
        // none.
        while (word.Length < 8)
        {
            char c = alphabet[UnityEngine.Random.Range(0, alphabet.Length)];
            word += c;
        }

        char[] charArray = word.ToCharArray();

        System.Random rng = new System.Random();
        int n = charArray.Length;
        // Fisher–Yates shuffle: each position from the end swaps with a random index at or below
        // it, so every order is equally likely.
        for (int i = n - 1; i > 0; i--)
        {
            int rnd = rng.Next(i + 1);

            var value = charArray[rnd];
            charArray[rnd] = charArray[i];
            charArray[i] = value;
        }

        // One button per letter, so buttons needs at least as many entries as the padded word has
        // letters.
        for(int i = 0; i < charArray.Length; i++)
        {
            buttons[i].GetComponentInChildren<Text>().text = charArray[i].ToString();
        }
    }
}

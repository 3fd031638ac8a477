/*
 * Shows a wheel of words from a LetterDataSO and spins it to a random word. GetData and DeleteWord
 * rebuild the pieces and separator lines from the _words list. Spin animates with DOTween; on
 * completion it records the landed index, writes the word's hyphen-separated parts into the
 * HeceCarkiPanelController instance's texts, and calls the OnSpinEnd callback. DeleteWord removes
 * only the last landed word, and ClearData empties everything.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EasyUI.PickerWheelUI
{
    public class PickerWheel : MonoBehaviour
    {
        public Transform linesParent;
        public Transform wheelPiecesParent;
        [SerializeField] private float spinDuration = 4f;
        [SerializeField] private float wordDistance = 150f;

        private List<string> _words = new List<string>();
        private UnityAction _onSpinEnd;
        /// <summary>
        /// -1 means no word has landed since the last rebuild, and DeleteWord then does nothing.
        /// </summary>
        private int _landedIndex = -1;
        /// <summary>
        /// Blocks new spins until the current tween completes.
        /// </summary>
        private bool _isSpinning;

        public void GetData(LetterDataSO data)
        {
            _words.Clear();
            AddWords(data.ikiHeceliCark);
            if (data.isUchece)
            {
                AddWords(data.ucHeceliCark);
            }
            _landedIndex = -1;
            DrawWheel();
        }

        /// <summary>
        /// Splits on commas and spaces and drops empty pieces, so "a-b, c-d" yields a-b and c-d.
        /// </summary>
        private void AddWords(string words)
        {
            foreach (string word in words.Split(',', ' '))
            {
                if (word.Length > 0)
                {
                    _words.Add(word);
                }
            }
        }

        private void DrawWheel()
        {
            ClearPieces();
            // With no words this is infinite, but the loop does not run, so the wheel is only
            // cleared.
            float pieceAngle = 360f / _words.Count;
            for (int i = 0; i < _words.Count; i++)
            {
                GameObject piece = new GameObject(_words[i].Replace("-", ""));
                piece.AddComponent<TextMeshProUGUI>().text = piece.name;
                piece.transform.SetParent(wheelPiecesParent, false);
                piece.transform.localEulerAngles = new Vector3(0, 0, -i * pieceAngle);
                // Word i sits i pieces clockwise from the top at wordDistance; with 4 words they
                // land at 0, 90, 180 and 270 degrees.
                piece.transform.localPosition = new Vector3(Mathf.Sin(i * pieceAngle * Mathf.Deg2Rad), Mathf.Cos(i * pieceAngle * Mathf.Deg2Rad), 0) * wordDistance;

                GameObject line = new GameObject("Line");
                line.AddComponent<Image>();
                line.transform.SetParent(linesParent, false);
                // Separators fall halfway between words, at 45, 135, 225 and 315 degrees for 4
                // words.
                line.transform.localEulerAngles = new Vector3(0, 0, -(i + 0.5f) * pieceAngle);
            }
        }

        private void ClearPieces()
        {
            foreach (Transform piece in wheelPiecesParent)
            {
                Destroy(piece.gameObject);
            }
            foreach (Transform line in linesParent)
            {
                Destroy(line.gameObject);
            }
        }

        public void OnSpinEnd(UnityAction action)
        {
            _onSpinEnd = action;
        }

        public void Spin()
        {
            if (_isSpinning || _words.Count == 0)
            {
                return;
            }
            _isSpinning = true;
            int index = Random.Range(0, _words.Count);
            // Five full turns plus index pieces: 6 words and index 2 give 1800 + 120 = 1920
            // degrees, and FastBeyond360 lets the tween keep the extra turns.
            float targetAngle = 360f * 5 + index * 360f / _words.Count;
            // Resets so each spin starts from zero.
            transform.localEulerAngles = Vector3.zero;
            transform.DOLocalRotate(new Vector3(0, 0, targetAngle), spinDuration, RotateMode.FastBeyond360).OnComplete(() =>
            {
                _isSpinning = false;
                _landedIndex = index;
                // Hyphens separate the parts; texts beyond the word's parts are blanked.
                WriteWord(_words[index].Split('-'));
                _onSpinEnd?.Invoke();
            });
        }

        private void WriteWord(string[] heceler)
        {
            TextMeshProUGUI[] wordTexts = HeceCarkiPanelController.instance.wordTexts;
            for (int i = 0; i < wordTexts.Length; i++)
            {
                wordTexts[i].text = i < heceler.Length ? heceler[i] : "";
            }
        }

        public void DeleteWord()
        {
            if (_landedIndex < 0)
            {
                return;
            }
            _words.RemoveAt(_landedIndex);
            _landedIndex = -1;
            DrawWheel();
            WriteWord(new string[0]);
            if (_words.Count == 0)
            {
                HeceCarkiPanelController.instance.DisabledSpinButton();
            }
        }

        public void ClearData()
        {
            _words.Clear();
            _landedIndex = -1;
            ClearPieces();
            WriteWord(new string[0]);
        }
    }
}

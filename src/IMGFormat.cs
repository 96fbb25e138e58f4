/*
 * Two image file formats a caller can choose from: Tga or Jpg.
 */
using UnityEngine;

public enum IMGFormat {Tga, Jpg};

/*
 * Tracks registered knob UIs and activates each from the stored knobs model's flag for its feature
 * key; nothing changes until OnDataReady loads the model.
 */
using UnityEngine;
using System.Collections.Generic;
using pririto.storage;

public static class KnobUIManager {
  private static List<KnobUI> _uis = new List<KnobUI>();
  private static KnobsModel _knobs = null;

  public static void Register (KnobUI ui) {
    _uis.Add(ui);
    Manage();
  }

  public static void OnDataReady() {
    _knobs = (KnobsModel) App.Storage.getData("knobs");
    Manage();
  }

  private static void Manage() {
    if (_knobs == null) { return; }
    foreach (KnobUI ui in _uis) {
      ui.SetActive(_knobs.isFeatureEnabled(ui.featureKey));
    }
  } 
}

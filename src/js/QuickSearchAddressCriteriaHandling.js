// Client side of SearchControl. Every handler gets the list box, the drop-down, the text box and
// the hidden field; the hidden field holds the criteria as '|'-separated "Mode:text" entries.

// The entry being typed: the drop-down's mode, ':', the trimmed text
function TypedCriteria(ddl, txt) {
    return ddl.value + ':' + txt.value.trim();
}

// The text a list box option shows for an entry, as SearchControl's addLBitem shows it
function CriteriaText(entry) {
    var parts = entry.split(':');
    switch (parts[0].trim()) {
        case 'BeginsWith':
            return 'Start w/ :' + parts[1];
        case 'Equal':
            return 'Equals w/ :' + parts[1];
        default:
            return entry;
    }
}

// Refreshes the hidden field from the list box and the entry being typed
function AddCriteria(lb, ddl, txt, hid) {
    var values = [];
    for (var i = 0; i < lb.options.length; i++)
        values.push(lb.options[i].value);
    if (txt.value.trim() !== '' && values.indexOf(TypedCriteria(ddl, txt)) === -1)
        values.push(TypedCriteria(ddl, txt));
    hid.value = values.join('|');
}

// OR button: the typed entry goes into the list box
function AddOption(lb, ddl, txt, hid) {
    if (txt.value.trim() === '')
        return;
    var entry = TypedCriteria(ddl, txt);
    lb.add(new Option(CriteriaText(entry), entry));
    txt.value = '';
    AddCriteria(lb, ddl, txt, hid);
}

// A click in the list box takes the chosen entry back out for editing
function SelectCriteriaOption(lb, ddl, txt, hid) {
    var index = lb.selectedIndex;
    if (index < 0)
        return;
    var entry = lb.options[index].value;
    var separator = entry.indexOf(':');
    lb.remove(index);
    lb.selectedIndex = -1;
    ddl.value = entry.substring(0, separator);
    txt.value = entry.substring(separator + 1);
    AddCriteria(lb, ddl, txt, hid);
}

// A text box holding only spaces is emptied, so no blank entry is posted
function ClearCriteria(lb, ddl, txt, hid) {
    if (txt.value.trim() === '') {
        txt.value = '';
        AddCriteria(lb, ddl, txt, hid);
    }
}

// Page load: the list box follows the hidden field, or the hidden field the rendered options
function LoadLB(hid, lb) {
    if (hid.value !== '') {
        lb.options.length = 0;
        var entries = hid.value.split('|');
        for (var i = 0; i < entries.length; i++) {
            if (entries[i].indexOf(':') !== -1)
                lb.add(new Option(CriteriaText(entries[i]), entries[i]));
        }
    } else {
        var values = [];
        for (var j = 0; j < lb.options.length; j++)
            values.push(lb.options[j].value);
        hid.value = values.join('|');
    }
}

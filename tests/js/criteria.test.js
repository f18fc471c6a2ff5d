// SearchControl's client script, run against stand-in elements.
const test = require('node:test');
const assert = require('node:assert');
const fs = require('node:fs');
const path = require('node:path');
const vm = require('node:vm');

function load() {
  const context = { Option: function (text, value) { this.text = text; this.value = value; } };
  vm.createContext(context);
  vm.runInContext(fs.readFileSync(path.join(__dirname, '../../src/js/QuickSearchAddressCriteriaHandling.js'), 'utf8'), context);
  const lb = { options: [], selectedIndex: -1, add(o) { this.options.push(o); }, remove(i) { this.options.splice(i, 1); } };
  return { js: context, lb, ddl: { value: 'BeginsWith' }, txt: { value: '' }, hid: { value: '' } };
}

const listed = (lb) => lb.options.map((o) => o.value + '=' + o.text);

test('typed criteria and OR fill the list and the hidden field; a click takes one back out', () => {
  const { js, lb, ddl, txt, hid } = load();
  txt.value = ' Oak ';
  js.AddCriteria(lb, ddl, txt, hid);
  assert.strictEqual(hid.value, 'BeginsWith:Oak');
  js.AddOption(lb, ddl, txt, hid);
  ddl.value = 'Equal';
  txt.value = '38 Elm St';
  js.AddOption(lb, ddl, txt, hid);
  assert.deepStrictEqual(listed(lb), ['BeginsWith:Oak=Start w/ :Oak', 'Equal:38 Elm St=Equals w/ :38 Elm St']);
  assert.strictEqual(txt.value, '');
  assert.strictEqual(hid.value, 'BeginsWith:Oak|Equal:38 Elm St');

  lb.selectedIndex = 0;
  js.SelectCriteriaOption(lb, ddl, txt, hid);
  assert.deepStrictEqual(listed(lb), ['Equal:38 Elm St=Equals w/ :38 Elm St']);
  assert.strictEqual(lb.selectedIndex, -1);
  assert.strictEqual(ddl.value, 'BeginsWith');
  assert.strictEqual(txt.value, 'Oak');
  assert.strictEqual(hid.value, 'Equal:38 Elm St|BeginsWith:Oak');
});

test('blank text adds nothing, and the hidden field holds no entry twice', () => {
  const { js, lb, ddl, txt, hid } = load();
  txt.value = '   ';
  js.AddOption(lb, ddl, txt, hid);
  assert.strictEqual(lb.options.length, 0);
  js.ClearCriteria(lb, ddl, txt, hid);
  assert.strictEqual(txt.value, '');
  assert.strictEqual(hid.value, '');

  txt.value = 'Oak';
  js.AddOption(lb, ddl, txt, hid);
  txt.value = 'Oak';
  js.AddCriteria(lb, ddl, txt, hid);
  assert.strictEqual(hid.value, 'BeginsWith:Oak');
});

test('LoadLB rebuilds the list from the hidden field, or fills the field from the rendered list', () => {
  const { js, lb, hid } = load();
  lb.add(new js.Option('stale', 'stale'));
  hid.value = 'Contains:Pine|Equal:38 Elm St';
  js.LoadLB(hid, lb);
  assert.deepStrictEqual(listed(lb), ['Contains:Pine=Contains:Pine', 'Equal:38 Elm St=Equals w/ :38 Elm St']);

  const fresh = load();
  fresh.lb.add(new fresh.js.Option('Start w/ :Oak', 'BeginsWith:Oak'));
  fresh.lb.add(new fresh.js.Option('Contains:Pine', 'Contains:Pine'));
  fresh.js.LoadLB(fresh.hid, fresh.lb);
  assert.strictEqual(fresh.hid.value, 'BeginsWith:Oak|Contains:Pine');
});
